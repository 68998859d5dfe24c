/*
 * Toggles an AEK view between hip and aimed on each touch that ends on the aim button. aimf snaps
 * GunTransform to its aimed offset and narrows cameraaek's field of view to 50; aimt restores 60
 * and the hip offset. Lerp clamps t 100 to 1, so each move is instant.
 */
using UnityEngine;
[System.Serializable]
public class aimaek : MonoBehaviour {
	public GUITexture aim;
	public Transform GunTransform;
	public bool aimpos;
	public GameObject cameraaek;
	public Texture tex;
	public bool mostr;
	
	//***************************************AWAKE***************************************
	public virtual  void Awake (){
		aim = GameObject.Find("aim").guiTexture;
	}
	
	//***************************************START***************************************
	public virtual  void Start (){
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.1952667f,0.1401746f,-0.1808929f),100);
	}
	
	
	public virtual  void Update (){
		// Each touch that ends on the button flips aimpos, so two such touches in one frame cancel
		// out.
		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Ended&&aim.HitTest(touch.position)){
				if (aimpos==false){
					aimf();
					aimpos=true;
				}else{
					aimt();
					aimpos=false;
				}
			}
		}
	}
	
	
	public virtual  void aimf (){
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.2298532f,0.161f,-0.2276987f),100);
		cameraaek.camera.fieldOfView=50;
		
	}
		
	public virtual  void aimt (){
		cameraaek.camera.fieldOfView=60;
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.1952667f,0.1401746f,-0.1808929f),100);

				
	}
}
