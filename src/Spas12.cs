/*
 * Runs a touch-fired shotgun. Each frame, a ray from the screen centre picks which crosshair
 * texture to draw. A touch that begins on the shoot texture fires when ammo remains and the shot
 * animation is idle. Firing raycasts from the viewport centre and starts damage routines on zombie
 * components chosen by the hit object's or its root's name, then spends one round. colpicaricatore
 * is the loaded count and munizioni the reserve, and reload moves up to 8 rounds from reserve to
 * magazine.
 */
using UnityEngine;

[System.Serializable]
public class Spas12 : MonoBehaviour {
	
    
	public GUITexture shoot;
	public Camera camera1;
	public Texture crosshairs;
	public GameObject bulletHole;
	public Texture crosshairsshoot;
	
	/// <summary>
	/// Kept as fields, so the last results persist: hitspas holds the crosshair ray and hit the
	/// firing ray.
	/// </summary>
	public RaycastHit hit;
 	public RaycastHit hitspas;
	
 	/// <summary>
 	/// True when the crosshair ray last hit, within 200 units, something whose root is not tagged
 	/// Enemy; it keeps its value on frames with no hit.
 	/// </summary>
 	public bool shootim;
	
	public bool sparo = true;
	public int colpisparati = 0;
	public int colpicaricatore = 8; //value
	public int munizioni = 70;
	public float fireRate = 0.2f;
	private float lastShot = 0.0f;
	public GUIStyle HUDStile = new GUIStyle();
	
	
 
        void Awake()
        {
			// Found in Awake so the shoot texture exists before Update calls HitTest on it.
			shoot = GameObject.Find("shoot").guiTexture;
        }
 
	// Use this for initialization
	void Start () {
		// The same reload-then-select animation pair that reload() plays.
		animation.Play ("Gun2_Reload");
		animation.PlayQueued ("Gun2_Select");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		///////////////HIT TOUCH
		
		Ray ray = camera1.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2, 0));
		if(	Physics.Raycast(ray,out hitspas,200))
		{
			Debug.Log(hitspas.collider.gameObject.name.ToString());
			
			
			if(hitspas.collider.gameObject.transform.root.tag.ToString() !="Enemy")
			{
				shootim = true;
				
			}else{
			shootim = false;
			}
		}
		
		////Click
		
		foreach (Touch touch in Input.touches){
			// Only touches beginning this frame count, so a held finger does not fire again.
			if (touch.phase == TouchPhase.Began && shoot.HitTest(touch.position))
			{
				
			if(munizioni>=1 || colpicaricatore>0)
			{
				// The running shot animation is what spaces shots apart.
				if(!animation.IsPlaying("Gun2_Shot")	)
				{
					animation.Play("Gun2_Shot");
					audio.Play();
					ShootFunction();
				colpicaricatore= colpicaricatore-1;
					// Example: magazine 1, reserve 5; the shot leaves 0, and reload loads all 5,
					// leaving reserve 0.
					if(colpicaricatore==0) reload();
					lastShot = Time.time;
					
				}
		   
			}
			
			}
		}
	}
	
	
	public void reload()
	{
		animation.CrossFade("Gun2_Reload");
		animation.PlayQueued ("Gun2_Select");

		// Example: reserve 70 gives magazine 8 and reserve 62; reserve 5 gives magazine 5 and
		// reserve 0; with reserve 0 the counts stay as they are, though the animations still play.
		if(munizioni>=8)
			{
				munizioni-=8;
				colpicaricatore= 8; //value
			}
		else if(munizioni<8 && munizioni>0)
			{
			colpicaricatore = munizioni;
				munizioni = 0;
				
			}
		
	
	}
		
		
	public void Ammobonus()
	{
	
			// With both empty, the 20 rounds go straight into a reload, giving magazine 8 and
			// reserve 12; otherwise they are only added to the reserve.
			if(munizioni==0 && colpicaricatore==0)
			{
				munizioni = 20;
				reload();
		
				}
				
			else{
			munizioni+=20;
		
		}
	}
	
	void OnGUI() {
		
	
		// Shows magazine/reserve, for example Spas12:8/62.
		GUI.Label(new Rect(Screen.width-100, 0, 100, 20), "Spas12:"+colpicaricatore+"/"+munizioni,HUDStile);
		if(shootim)
		{
	        // Both crosshairs are drawn 5 pixels wide with their top-left corner at the screen
	        // centre.
	        GUI.DrawTexture(new Rect(Screen.width/2, Screen.height/2, 5, 5), crosshairs);
		}
		else
		{
		    GUI.DrawTexture(new Rect( Screen.width/2, Screen.height/2, 5, 5), crosshairsshoot);
		}
  }
  
  
	
		 public void ShootFunction() 
		{
			 // The viewport centre is the same point Update aims at, but this ray has no distance
			 // limit.
			 Ray ray = camera1.ViewportPointToRay(new Vector3(0.5F, 0.5F,0));
			 if (Physics.Raycast(ray,out hit))
			{
			
				if(hit.collider.gameObject.name.ToString()=="Zombie" || hit.collider.gameObject.name.ToString()=="Zombie(Clone)")  
					{
					// The damage methods return IEnumerator, so they are started as coroutines on
					// this component.
					zombiefinal zombie = (zombiefinal) hit.collider.gameObject.GetComponent(typeof(zombiefinal));
					
					StartCoroutine(zombie.damagespas12());


				
				
					}
				
				
				if(hit.collider.gameObject.name.ToString()=="Zombie2")
					{
					zombiefinal2 zombie2 = (zombiefinal2) hit.collider.gameObject.GetComponent(typeof(zombiefinal2));
						// Zombie2 matches only its exact name and is damaged by a direct call
						// rather than a coroutine.
						zombie2.damagepistol();
	
				
					}
			
			
				// Head hits match the collider name Bip01 Head and then the root's name; the
				// root's component receives the head-damage routine.
				if(hit.collider.gameObject.name.ToString()=="Bip01 Head")
				{
					if(hit.collider.gameObject.transform.root.name.ToString()=="Zombie(Clone)")
					{
		
						zombiefinal zombiehead = (zombiefinal) hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal));
						StartCoroutine(zombiehead.PistolHeadDamage());
	
				
					}
				}
							
				////3ENemy
				if(hit.collider.gameObject.name.ToString()=="Zombie3(Clone)" ||hit.collider.gameObject.name.ToString()=="Zombie3")
					{
					zombiefinal3 zombie3 = (zombiefinal3) hit.collider.gameObject.GetComponent(typeof(zombiefinal3));
					
					StartCoroutine(zombie3.damagespas12());


				
				
					}
				
				if(hit.collider.gameObject.name.ToString()=="Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString()=="Zombie3(Clone)"	|| hit.collider.gameObject.transform.root.name.ToString()=="Zombie3") )
					{
		
						zombiefinal3 zombie3head = (zombiefinal3) hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal3));
						StartCoroutine(zombie3head.spas12HeadDamage());
	
						}
						
						//ENEMY 4
						
						if(hit.collider.gameObject.name.ToString()=="Zombie4" ||hit.collider.gameObject.name.ToString()=="Zombie4(Clone)")
					{
					zombiefinal4 zombie4 = (zombiefinal4) hit.collider.gameObject.GetComponent(typeof(zombiefinal4));
					
					StartCoroutine(zombie4.damagespas12());


				
				
					}
				
				if(hit.collider.gameObject.name.ToString()=="Bip01 Head")
				{
					if(hit.collider.gameObject.transform.root.name.ToString()=="Zombie4(Clone)"	|| hit.collider.gameObject.transform.root.name.ToString()=="Zombie4")
					{
		
						zombiefinal4 zombie4head = (zombiefinal4) hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal4));
						StartCoroutine(zombie4head.spas12HeadDamage());
	
						}
				}
						}
		}
					
					
			
		
		
		/// <summary>
		/// Sets the reserve to 70 and reloads, ending with magazine 8 and reserve 62.
		/// </summary>
		public void RestoreAmmo()
			{
			
				munizioni=70;
				reload();
		
			}
		
	}
