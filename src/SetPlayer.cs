/*
 * Keeps a player name in PlayerPrefs under the key player. While it is empty, a text area and the
 * Salva button let the user set it. Once it is set, Update posts it as the nick field to a score
 * endpoint. The prendi button fetches text from another endpoint into FetchedText, shown beside
 * the button.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetPlayer : MonoBehaviour {
	public string playername ="Inserisci Nick";
	public string FetchedText = "blabla";
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("player") != string.Empty){
			
			
			Debug.Log(PlayerPrefs.GetString("player"));
		}else{Debug.Log("NO Player");}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		// An unset key also reads as empty, because GetString returns an empty string by default.
		if(PlayerPrefs.GetString("player") == string.Empty){
		playername = GUI.TextArea (new Rect (25, 25, 100, 30), playername);
		if(GUI.Button(new Rect(50,50,100,30),"Salva")){
			PlayerPrefs.SetString("player",playername);
		}
		}
		
		if(PlayerPrefs.GetString("player") != string.Empty){
		if(GUI.Button(new Rect(50,150,100,30),"Update")){
			StartCoroutine(inser());	
		}
		}
		// The returned text is discarded, so this field only displays the stored name.
		GUI.TextField (new Rect (75, 75, 100, 30), PlayerPrefs.GetString("player"));
	
		if(GUI.Button(new Rect(200,150,100,30),"prendi")){
			StartCoroutine(prendi());
		}
		GUI.TextArea (new Rect (225, 125, 100, 30), FetchedText);
		
	}
		
	IEnumerator inser () {
	// Create a download object
	string url = "http://scores.example/insert.php";
	
		WWWForm form = new WWWForm();
		form.AddField("nick",PlayerPrefs.GetString("player"));
		WWW www = new WWW(url,form);

		// Wait until the download is done
		yield return www;
	
		// Print the error to the console
		if (www.error != null) {
			// Only failures are reported; the response body of a successful post is not read.
			print("WWW Error: "+ www.error);
		}

	}
		IEnumerator prendi () {
			WWW wwwResponse  =new WWW("http://scores.example/recupero.php");
			yield return wwwResponse ;
			// Whatever text comes back, error text included, replaces FetchedText shown in OnGUI.
			FetchedText = wwwResponse.text;
			MonoBehaviour.print(wwwResponse.text);
		}
		
		
}
