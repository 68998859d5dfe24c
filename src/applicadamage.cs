/*
 * Tracks the player's health and handles death. vitaplayer is static, so all instances share it.
 * Start resets it to healtplayer, trigger pickups heal or grant ammo, and the zombie methods
 * subtract damage. Once health reaches zero, Update calls saveprefs a single time. saveprefs
 * stores kills and the per-level best round, plays the death animation and starts menu, which
 * shows the death window for 10 seconds before loading the "start" level.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class applicadamage : MonoBehaviour {
	
	public int rounds;//1
	
	[NonSerialized]
	public static int healtplayer = 100;
	
	
	[NonSerialized]
	static public int vitaplayer = healtplayer;
	
	
	public int forprefszombiekilledapp;//2
	
	public bool seegui;//3
	public object windowRect;//4
	public GUISkin Skin;//5
	public float windowWidth = 380;//6
	public float windowHeight = 300;//7
	
	public Transform gameObjectads;
	
	public Transform playanimdeath;
	public int animdeath;
	
	public object disableboob;
	
	public Transform hp;
	
	public void Start(){
		
		
		animdeath = 0;
	
		vitaplayer = healtplayer;

	}
	
	
	
	public virtual void OnTriggerStay(Collider other) {
		// Heals only at 80 or less, so health never passes 100 here: 80 becomes 100, while 81
		// gains nothing and leaves the pickup in place.
		if(other.tag == "life" && vitaplayer <= 80){
			vitaplayer += 20;
				Destroy(other.gameObject);
			}
		
		if(other.tag == "ammo"){
			// BroadcastMessage reaches playanimdeath and its children, so a weapon script with
			// Ammobonus there receives the bonus.
			playanimdeath.BroadcastMessage("Ammobonus");
			Destroy(other.gameObject);
		}	
		
			}
	
	
	public virtual void vomit(){
		
		vitaplayer-= 7;
			
		
	}
	
	public virtual void zombie1(){
		
		vitaplayer-= 5;
		
			audio.Play();
		
	}
	
	public virtual void zombie3(){
		
		vitaplayer-= 15;
		audio.Play();
	}
	
	public virtual void zombie4(){
		
		vitaplayer-= 30;
		audio.Play();
	}
	
	
	// Update is called once per frame
	public virtual void Update () {		
		// saveprefs sets animdeath to 1, so this runs once even though health stays at or below
		// zero.
		if(vitaplayer <= 0 && animdeath <1){
		
		saveprefs();
			
		}
		
	}
	
	
	public virtual void spawnhp(){
		
		Vector3 updatepos = new Vector3(UnityEngine.Random.Range(35f,90f),27,UnityEngine.Random.Range(35f,80f));
		Instantiate(hp,updatepos, Quaternion.identity);
	}
	
	public virtual IEnumerator menu(){
		
		seegui = true;
				
				
		gameObjectads.SendMessage("callads");
				
		yield return new WaitForSeconds (10);
		seegui = false;		
		Application.LoadLevel("start");
	}
	
	public virtual void saveprefs(){
		
		rounds = ((SpawnerV1002)GetComponent(typeof(SpawnerV1002))).round;
		
		// Adds this game's kills to the stored total. GetInt returns 0 when the key is missing.
		PlayerPrefs.SetInt("zombiekilled",((SpawnerV1002)GetComponent(typeof(SpawnerV1002))).forprefszombiekilled + PlayerPrefs.GetInt("zombiekilled"));
		playanimdeath.animation.Play("death");
		
		animdeath = 1;
		
		((headbobber)playanimdeath.GetComponent(typeof(headbobber))).enabled = false;
		
		
		
		if(Application.loadedLevelName == "city"){
			// Each level keeps its own best-round key. The key is created at 0 first so the
			// comparison below has a value.
			if(!PlayerPrefs.HasKey("HScity")){
				PlayerPrefs.SetInt("HScity", 0);
			}
		if(rounds > PlayerPrefs.GetInt("HScity")){
			PlayerPrefs.SetInt("HScity",rounds);
			}
		}
		
		if(Application.loadedLevelName == "city3"){
			if(!PlayerPrefs.HasKey("HScity3")){
				PlayerPrefs.SetInt("HScity3", 0);
			}
		if(rounds > PlayerPrefs.GetInt("HScity3")){
			PlayerPrefs.SetInt("HScity3",rounds);
			}
		}
		
		if(Application.loadedLevelName == "prototype"){
			if(!PlayerPrefs.HasKey("HSproto")){
				PlayerPrefs.SetInt("HSproto", 0);
			}
		if(rounds > PlayerPrefs.GetInt("HSproto")){
			PlayerPrefs.SetInt("HSproto",rounds);
			}
		}
		
		
		if(Application.loadedLevelName == "lab"){
			if(!PlayerPrefs.HasKey("HSlab")){
				PlayerPrefs.SetInt("HSlab", 0);
			}
		if(rounds > PlayerPrefs.GetInt("HSlab")){
			PlayerPrefs.SetInt("HSlab",rounds);
			}
		}
		

		StartCoroutine(menu());
		
		
	}
	
	
	public virtual void OnGUI()
	{ 
		
		if(seegui == true){
			windowRect = new Rect(Screen.width/2-windowWidth/2,40,windowWidth,Screen.height-50);
			GUI.skin = Skin;
			windowRect = GUI.Window (0, (Rect)windowRect, DoMyWindow, "Test");
			
		}
	}
	
	
	public virtual void DoMyWindow (int ID) {
		// windowWidth/2-windowWidth/2 is 0, so the labels start at the window's left edge, at
		// heights 30, 70 and 100.
		GUI.Label(new Rect(windowWidth/2-windowWidth/2,30,windowWidth,windowHeight), "You Are Dead");
		GUI.Label(new Rect(windowWidth/2-windowWidth/2,70,windowWidth,windowHeight), "Zombie Killed: "+ ((SpawnerV1002)GetComponent(typeof(SpawnerV1002))).forprefszombiekilled);
		GUI.Label(new Rect(windowWidth/2-windowWidth/2,100,windowWidth,windowHeight), "Round: "+ rounds);
	}
	
	
}
