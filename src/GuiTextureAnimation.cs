/*
 * Shows the _loading textures one by one on _target's GUITexture, delay seconds apart. With
 * loopAnim the sequence starts in Start and repeats forever; otherwise SplashNow centres this
 * object's pixelInset and plays it once.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {
	
	public GameObject _target;
	public Texture[] _loading;
	
	public bool loopAnim;
	
	public float delay = 0.1f;
	
	
	void Start () {
		
		if(loopAnim) SplashNow();
		
	}
	public void SplashNow(){
	if(!loopAnim){
		Rect temprect = GetComponent<GUITexture>().pixelInset;
		
			
			temprect.x = -(temprect.width/2);
			temprect.y = -(temprect.height/2);

		GetComponent<GUITexture>().pixelInset = temprect;
	}
	 
	StartCoroutine("ChangeTexture");

	}
	
	IEnumerator ChangeTexture(){
		
		foreach(Texture T in _loading){
			
			_target.GetComponent<GUITexture>().texture = T;
			
			 yield return new WaitForSeconds (delay);
			
		}
		
		
		if(loopAnim) StartCoroutine("ChangeTexture");
		
		
		
	}
}
