/*
 * Speeds the walk clip to 1.5x while enabled and restores normal speed when disabled.
 */
using UnityEngine;

public class AnimationFast : MonoBehaviour {
	public AnimationClip anim_walk;

	void OnEnable () 
	{
		GetComponent<Animation>()[anim_walk.name].speed = 1.5f;
	}


	void OnDisable()
	{
		GetComponent<Animation>()[anim_walk.name].speed = 1f;
	}
}
