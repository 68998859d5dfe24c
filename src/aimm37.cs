/*
 * Eases pistola toward a fixed aimed offset on every frame a finger rests still on the aim button;
 * lifting or moving the finger leaves it where it is.
 */
using UnityEngine;
[System.Serializable]
public class aimm37 : MonoBehaviour {
	public GUITexture aim;
	public Transform pistola;
	public bool aimpos=true;
	public float aimx=-0.2989197f;
	public float aimy=0.2259521f;
	public float aimz=-0.4275055f;
	public float speed = 1.0f;
	
	//***************************************AWAKE***************************************
	public virtual  void Awake (){
		aim = GameObject.Find("aim").guiTexture;
	}
	
	//***************************************START***************************************
	public virtual  void Start (){

		
	}
	
	
	public virtual  void Update (){
		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Stationary && aim.HitTest(touch.position)){

					aimf();

			}
		}
	}
	
	
	public virtual  void aimf (){
		// t is Time.deltaTime × 27, so at 60 frames per second each frame covers about 45% of the
		// remaining gap.
		pistola.localPosition=Vector3.Lerp(pistola.localPosition,new Vector3(-0.09576416f,-0.1076792f,0.1758575f),Time.deltaTime*27);
	}
}
