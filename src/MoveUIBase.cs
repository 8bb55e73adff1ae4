using UnityEngine;

/// <summary>
/// A GUI element that slides in from mv_offset to its own place on Start; CallStart replays it.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 mv_offset = new Vector3(-1, 0, 0);
	public float mf_time = 0.5f;

	Vector3 mv_home;

	void Awake()
	{
		mv_home = transform.position;
	}

	void Start()
	{
		CallStart();
	}

	public void CallStart()
	{
		transform.position = mv_home + mv_offset;
		// Pages also open while time is stopped, so the slide ignores the time scale.
		iTween.MoveTo(gameObject, iTween.Hash("x", mv_home.x, "y", mv_home.y, "z", mv_home.z,
		                                      "time", mf_time,
		                                      "IgnoreTimeScale", true));
	}
}
