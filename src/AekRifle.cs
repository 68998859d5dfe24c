/*
 * Runs a touch-fired rifle. Each frame Update casts a ray from the screen centre to choose which
 * crosshair OnGUI draws. While a finger rests on the shoot button, it fires at most once per
 * fireRate seconds. A shot plays the shot animation and sound, calls ShootFunction to pass the hit
 * to the struck zombie's script, and spends one round from colpicaricatore. reload, Ammobonus and
 * RestoreAmmo move rounds from the reserve munizioni into the 25-round magazine.
 */
using UnityEngine;
[System.Serializable]
public class AekRifle : MonoBehaviour {
	public GUITexture shoot;
	public Camera camera1;
	public Texture crosshairs;
	public Texture crosshairsshoot;
	public Texture bulletHole;

	public AudioClip AeKSound;

	public AudioClip AeKSoundReload;
	public RaycastHit hit;

	public RaycastHit hitaek;
	/// <summary>
	/// True when the last aiming ray that hit something struck an object whose root is not tagged
	/// Enemy; a ray that hits nothing leaves the old value.
	/// </summary>
	public bool shootim;
	public bool sparo = true;
	public int colpisparati;
	public int colpicaricatore=25;
	public int munizioni=175;
	public float fireRate=0.1f;
	private float lastShot = 0.0f;
	
	
	public GUIStyle HUDStile=new GUIStyle();
	
	
	//***************************************AWAKE***************************************
	public virtual  void Awake (){
		// Update hit-tests touches against the GUITexture of the scene object named shoot.
		shoot = GameObject.Find("shoot").guiTexture;
	}
	
	//***************************************START***************************************
	public virtual  void Start (){
		
		animation.Play("Gun3_Select");
		
		animation["Gun3_Shot"].speed = 0.5f;
		
	}
	
	
	public virtual  void Update (){
		Ray ray = camera1.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0));
		

		if(Physics.Raycast(ray,out hitaek,200)){
			Debug.Log(hitaek.collider.gameObject.name.ToString());
			if(hitaek.collider.gameObject.transform.root.tag.ToString()!="Enemy") shootim=true;
			else shootim=false;
		}

		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Stationary && shoot.HitTest(touch.position)){
				
				// Firing needs rounds in the magazine or the reserve; with both at 0, touches do
				// nothing until Ammobonus or RestoreAmmo adds to munizioni.
				if(munizioni>=1 || colpicaricatore>0){

				// lastShot is set after each shot, so a second finger in the same frame fails this
				// test; touches are also ignored while the reload animation plays.
				if (Time.time > fireRate + lastShot&&!animation.IsPlaying("Gun3_Reload")) {
					if(animation.IsPlaying("Gun3_Shot")){
						
						// Rewinding restarts a shot animation that is still running, so each round
						// plays from its first frame.
						animation.Rewind("Gun3_Shot");
					}
					animation.Play("Gun3_Shot");
					audio.PlayOneShot(AeKSound,1);
					ShootFunction();
					colpicaricatore-=1;
					// The last round triggers reload at once: colpicaricatore 1 becomes 0, and
					// reload pulls up to 25 from munizioni.
					if(colpicaricatore==0)
						reload();
					lastShot = Time.time;
					
					
				}
				}
			}
		}
		
		
	}
	
	
	public virtual  void reload (){
		animation.CrossFade("Gun3_Reload");
		audio.PlayOneShot(AeKSoundReload,1);
			// The magazine is set rather than topped up, e.g. munizioni 30 becomes 5 with 25
			// loaded; with munizioni 0 neither branch runs and the magazine keeps its count.
			if(munizioni>=25){
				munizioni-=25;
				colpicaricatore=25;
			}
			
			else if((munizioni<25)&&(munizioni>0)){
				colpicaricatore=munizioni;
				munizioni=0;
			}
	}
	
	public virtual  void Ammobonus (){
		
		// With both counts empty, the bonus is loaded straight in: reload leaves 25 in the
		// magazine and 15 in reserve. Otherwise the 40 rounds go to the reserve.
		if((munizioni==0)&&(colpicaricatore==0)){
			munizioni=40;
			reload();
		}
			
		else munizioni+=40;
	}
	
	public virtual  void OnGUI (){
		
		GUI.Label(new Rect(Screen.width - 100 ,0,100,20), "AEK:"+colpicaricatore + "/" + munizioni,HUDStile);
		
		
		if(shootim) 
			GUI.DrawTexture(new Rect(Screen.width / 2 , Screen.height / 2,5,5),crosshairs);
		else 
			GUI.DrawTexture(new Rect(Screen.width / 2 , Screen.height / 2,5,5),crosshairsshoot);
		
		
	}
	
	public virtual  void ShootFunction (){
		
		Ray ray = camera1.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0));
		
		
		// This ray has no distance limit, unlike Update's 200-unit ray. Each name test below is a
		// separate if, and each reads the named script from the hit object for bodies or from its
		// root for heads.
		if(Physics.Raycast(ray,out hit)){
			
			
			if(hit.collider.gameObject.name.ToString()==("Zombie")||hit.collider.gameObject.name.ToString()==("Zombie(Clone)")){
				
				zombiefinal scriptctrlm = (zombiefinal)hit.collider.gameObject.GetComponent(typeof(zombiefinal));
				
				StartCoroutine(scriptctrlm.aek());
			}
			if(hit.collider.gameObject.name.ToString()=="E1head" && hit.collider.gameObject.transform.root.name.ToString()==("Zombie(Clone)")){
				
				zombiefinal scriptctrlm222 = (zombiefinal)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal));
				
				StartCoroutine(scriptctrlm222.aekHeadDamage());
			}
			
			if(hit.collider.gameObject.name.ToString()=="Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString()==("Zombie3(Clone)")
				||hit.collider.gameObject.transform.root.name.ToString()==("Zombie3"))){
				
				zombiefinal3 scriptctrlm33 = (zombiefinal3)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal3));
				
				StartCoroutine(scriptctrlm33.aekHeadDamage());

			}
			
			if(hit.collider.gameObject.name.ToString()==("Zombie3")||hit.collider.gameObject.name.ToString()==("Zombie3(Clone)")){
				
				zombiefinal3 scriptctrlm3333 = (zombiefinal3)hit.collider.gameObject.GetComponent(typeof(zombiefinal3));
				
				StartCoroutine(scriptctrlm3333.aek());
			}
			
			if(hit.collider.gameObject.name.ToString()=="Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString()==("Zombie4(Clone)")
			   || hit.collider.gameObject.transform.root.name.ToString()==("Zombie4"))){
				
				zombiefinal4 scriptctrlm444 = (zombiefinal4)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal4));
				
				StartCoroutine(scriptctrlm444.aekHeadDamage());
				
			}
			
			if(hit.collider.gameObject.name.ToString()==("Zombie4")||hit.collider.gameObject.name.ToString()==("Zombie4(Clone)")){
				
				zombiefinal4 scriptctrlm44 = (zombiefinal4)hit.collider.gameObject.GetComponent(typeof(zombiefinal4));
				
				StartCoroutine(scriptctrlm44.aek());
			}
			
		}
		
	}

	public virtual void RestoreAmmo(){
		// Leaves 25 in the magazine and 175 in reserve, the same as the starting values.
		munizioni=200;
		reload();
	}
}
