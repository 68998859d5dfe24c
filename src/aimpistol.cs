/*
 * Toggles the pistol between hip and aimed offsets when a touch ends on the aim button. It snaps
 * the pistol there and sets camerazoompistol's field of view to 57 when aimed and 60 otherwise.
 */
using UnityEngine;
[System.Serializable]
public class aimpistol : MonoBehaviour {
	public GUITexture aim;
	public Transform pistol;
	public bool aimpos;
	public Camera camerazoompistol;
	
	//***************************************AWAKE***************************************
	public virtual  void Awake (){
		aim = GameObject.Find("aim").guiTexture;
	}
	
	//***************************************START***************************************
	public virtual  void Start (){
		// Lerp clamps t 100 to 1, so the pistol starts exactly at the hip offset that aimt also
		// uses.
		pistol.localPosition=Vector3.Lerp(pistol.localPosition,new Vector3(0.06341553f,-0.103917f,-0.0006256104f),100);
	}
	
	
	public virtual  void Update (){
		print(pistol.localPosition);
		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Ended && aim.HitTest(touch.position)){
				if (aimpos==false){
					aimpos=true;
					aimf();
				}else{
					aimt();
					aimpos=false;
				}
			}
		}
	}
	
	
	public virtual  void aimf (){
		pistol.localPosition=Vector3.Lerp(pistol.localPosition,new Vector3(-0.01251221f,-0.08650029f,-0.1053925f),100);
		camerazoompistol.fieldOfView=57;
	}
		
	public virtual  void aimt (){
		pistol.localPosition=Vector3.Lerp(pistol.localPosition,new Vector3(0.06341553f,-0.103917f,-0.0006256104f),100);
		camerazoompistol.fieldOfView=60;
	}
}
