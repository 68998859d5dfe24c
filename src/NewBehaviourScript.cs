/*
 * Until PlayerPrefs holds a nickname under PlayerNick404, hides the menu object and shows a
 * centred registration window. Save posts the typed nick to the controllnick address and shows the
 * reply text. Only a reply of exactly OK stores the nick after two seconds and reactivates the
 * menu. No Thanks shows the menu and deactivates this object without storing anything.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour {

	/// <summary>
	/// Typed as object so it can hold the Rect that Update rebuilds each frame; OnGUI casts it back
	/// before drawing.
	/// </summary>
	public object windowRect;
	
	public int windowWidth = 380;
	public int windowHeight = 300;
	
	public  GUISkin skinregister;
	
	public string stringToEdit = "Insert Nick";
	
	public string controllnick = "http://nickserver.example/controllnick.php";
	
	public GameObject menu;
	public string stringcontroll;
	
	// Use this for initialization
	void Start () {
		
		if(!PlayerPrefs.HasKey("PlayerNick404")){
			Debug.Log("NO Nick");
			this.menu.active = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Example: on a 1280-wide screen with width 380, x is 640 - 190 = 450; the height is
		// screen height minus 50.
		windowRect = new Rect(Screen.width/2-windowWidth/2, 40,windowWidth,Screen.height-50);
		Debug.Log(stringcontroll);
	}
	
	void  OnGUI (){
		GUI.skin = skinregister;
		if (!PlayerPrefs.HasKey("PlayerNick404")){
			
			windowRect = GUI.Window (0, (Rect) windowRect, DoMyWindow, "");
		}
	}
	void DoMyWindow (int windowID) {

		GUI.skin = skinregister;


	    GUI.Label( new Rect(windowWidth/2-150,40,300,120),"Register your Nick to save your Highscore");
		// The text field accepts at most 15 characters.
		stringToEdit = GUI.TextField (new Rect (windowWidth/2-50, 160, 100, 30), stringToEdit, 15);		
		if(GUI.Button(new Rect(windowWidth/2-100,190,100,30),"Save")){		
			
			StartCoroutine(controllnickplayer());		
			
		}	
	
		if(GUI.Button (new Rect (windowWidth/2, 190, 100, 30), "No Thanks")) {
			this.menu.active=true;
			this.active = false;
    	}
	
		GUI.Label( new Rect(windowWidth/2-150,200,300,50),stringcontroll);

	}
	
	IEnumerator controllnickplayer () {
		 	WWWForm form = new WWWForm();
   			form.AddField("Nick", stringToEdit);
  			 WWW w = new WWW(controllnick,form);
		yield return w;
			 stringcontroll = w.text;	
		if(stringcontroll=="OK"){
			// During this wait the key is still unset, so the window stays open and Save can be
			// pressed again.
			yield return new WaitForSeconds(2);
			PlayerPrefs.SetString("PlayerNick404",stringToEdit);
			this.menu.active=true;
			
		}

		}		  		
}
