/*
 * Fires a touch-driven automatic weapon. Update casts a ray from the screen center to pick the
 * crosshair texture. While a touch rests on the shoot button, it plays the shot, calls
 * ShootFunction and spends a magazine round, limited by a fire-rate gate. ShootFunction passes
 * damage to the zombie component chosen by the hit object's name. reload moves rounds from the
 * reserve (munizioni) into the magazine (colpicaricatore), and OnGUI shows both counts.
 */
using System;
using UnityEngine;

[Serializable]
public class ak47 : MonoBehaviour {
	
	public GUITexture shoot; // 1
	public Camera camera1; //2
	public Texture crosshairs;//6
	public Texture crosshairsshoot;//7

	public Texture bulletHole;//3
	
	public AudioClip AKSound;//4
	public AudioClip AKSoundReload;//5
	
	public RaycastHit hit; // 8 
	public RaycastHit hitak;//9
	public bool shootim;//10
	public bool sparo = true;//11
	
	public int colpisparati;//12

	public int colpicaricatore = 30;//13
	public int munizioni = 120;//14
	
	public float fireRate = 0.1f;//15
	private float lastShot = 0.0f;
	
		
	public GUIStyle HUDStile = new GUIStyle ();//16
	
	
	
	void Awake(){
		shoot = GameObject.Find("shoot").guiTexture;
	}
	
	
	
	
	// Use this for initialization
	void Start () {
		animation.Play("Gun4_Select");
	}

	// Update is called once per frame
	void Update () {
		
		Ray ray2 = camera1.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		
		// Only a hit within 200 units changes shootim. On a miss it keeps the value from the last
		// hit, so the crosshair stays as it was.
		if(Physics.Raycast(ray2, out hitak, 200)){
			Debug.Log(hitak.collider.gameObject.name.ToString());
			
			// The root's tag decides, so hitting any child part of an Enemy hierarchy clears
			// shootim and OnGUI draws crosshairsshoot.
			if(hitak.collider.gameObject.transform.root.tag.ToString() != "Enemy"){
				shootim = true;
			}else{
				shootim = false;
			}
		}
		
		foreach(Touch touch in Input.touches) {
				
		
			// The Stationary phase means a finger held still on the button keeps firing at the
			// fire rate. A moving finger fires nothing.
			if(touch.phase == TouchPhase.Stationary && shoot.HitTest(touch.position)){
				
				
				if(munizioni >= 1 || colpicaricatore >0){
				// With fireRate 0.1 and lastShot 5.0, the next shot waits until Time.time passes
				// 5.1. lastShot changes only when a shot actually fires.
				if(Time.time > fireRate + lastShot){
					if(animation.IsPlaying("Gun4_Reload")){
					
					}else{
					
					if(animation.IsPlaying("Gun4_Shot")){
					animation.Rewind("Gun4_Shot");
					}
					animation.Play("Gun4_Shot");
					audio.PlayOneShot(AKSound);
					
					ShootFunction();
					colpicaricatore--;
					
					// Emptying the magazine reloads at once, and while the reload animation plays
					// the check above blocks firing.
					if(colpicaricatore==0){
					reload();
						}
					
								lastShot = Time.time;
					
					}
							}
					}
			}
		}
				
				
	}
	
	
	//funzione di reloading
	public void reload(){
		
		animation.CrossFade("Gun4_Reload");
		audio.PlayOneShot(AKSoundReload);
		
		// Example: a reserve of 45 becomes 15 with a full magazine of 30, and a reserve of 12
		// moves all 12 into the magazine and leaves 0. With an empty reserve only the animation
		// and sound run, and the counts stay as they are.
		if(munizioni >= 30){
			munizioni -= 30;
			colpicaricatore = 30;
		}
		
		else if(munizioni < 30 && munizioni > 0){
			colpicaricatore = munizioni;
			munizioni = 0;
		}
		
	}
	
	
	public void Ammobonus(){
		
		// With both counts at zero the bonus goes straight into the magazine, giving 30/0.
		// Otherwise 30 rounds join the reserve.
		if(munizioni == 0 && colpicaricatore == 0){
			
			munizioni = 30;
			reload();
		}else{
			munizioni += 30;

		}
	}
	
	//gui per colpi e mirino a croce
	void OnGUI(){
		GUI.Label(new Rect(Screen.width - 100 , 0 ,100, 20), "AK47:"+colpicaricatore.ToString()+"/"+munizioni.ToString(), HUDStile);
		
		if(shootim == true){
			GUI.DrawTexture(new Rect(Screen.width/2 , Screen.height / 2,5, 5),crosshairs);
		}else{
			GUI.DrawTexture(new Rect(Screen.width /2 , Screen.height / 2,5, 5),crosshairsshoot);
		}
	
	}
	
	void ShootFunction(){
		Ray ray = camera1.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		if(Physics.Raycast (ray, out hit)){
		
			if(hit.collider.gameObject.name.ToString() == "Zombie" || hit.collider.gameObject.name.ToString() == "Zombie(Clone)") {
				zombiefinal h = (zombiefinal)hit.collider.gameObject.GetComponent(typeof(zombiefinal));
				
			
			
			StartCoroutine(h.damageak47());				
			}
			
			
			
			if(hit.collider.gameObject.name.ToString() == "Zombie2") {
				zombiefinal2 h2 = (zombiefinal2)hit.collider.gameObject.GetComponent(typeof(zombiefinal2));
				
			
			
			h2.damagepistol();				
			}
			
			
			
			// Head hits land on a child named "Bip01 Head", so the component is taken from the
			// hierarchy root, and the root's name picks the zombie type.
			if(hit.collider.gameObject.name.ToString() == "Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString() == "Zombie(Clone)" || hit.collider.gameObject.transform.root.name.ToString() == "Zombie")) {
				zombiefinal h3 = (zombiefinal)hit.collider.transform.root.gameObject.GetComponent(typeof(zombiefinal));
				
			
			
			StartCoroutine(h3.Ak47HeadDamage());				
			}
			
			
			if(hit.collider.gameObject.name.ToString() == "Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString() == "Zombie3(Clone)" || hit.collider.gameObject.transform.root.name.ToString() == "Zombie3")) {
				zombiefinal3 h = (zombiefinal3)hit.collider.transform.root.gameObject.GetComponent(typeof(zombiefinal3));
				
			
			
			StartCoroutine(h.Ak47HeadDamage());				
			}
			
			if(hit.collider.gameObject.name.ToString() == "Zombie3" || hit.collider.gameObject.name.ToString() == "Zombie3(Clone)" ) {
				zombiefinal3 h = (zombiefinal3)hit.collider.gameObject.GetComponent(typeof(zombiefinal3));
				
			
			
			StartCoroutine(h.damageak47());				
			}
			
			
			
			if(hit.collider.gameObject.name.ToString() == "Zombie4" || hit.collider.gameObject.name.ToString() == "Zombie4(Clone)" ) {
				zombiefinal4 h = (zombiefinal4)hit.collider.gameObject.GetComponent(typeof(zombiefinal4));
				
			
			
			StartCoroutine(h.damageak47());				
			}
			
			if(hit.collider.gameObject.name.ToString() == "Bip01 Head" && (hit.collider.gameObject.transform.root.name.ToString() == "Zombie4(Clone)" || hit.collider.gameObject.transform.root.name.ToString() == "Zombie4")) {
				zombiefinal4 h = (zombiefinal4)hit.collider.transform.root.gameObject.GetComponent(typeof(zombiefinal4));
				
			
			
			StartCoroutine(h.Ak47HeadDamage());				
			}
			
		}
		
	}
	
	public void RestoreAmmo(){
		
		
		// Sets the reserve to 150 and reloads, giving 30 in the magazine and 120 in reserve
		// whatever was loaded before.
		munizioni = 150;
		
		reload();
		
	}
}
