/*
 * Writes to the text mesh of the scene object named CubeText when another collider enters or
 * leaves this object's trigger. Start must run first, since both handlers write through tmesh.
 */
using UnityEngine;

[System.Serializable]
public class Cube2Script : MonoBehaviour {
	
	GameObject cube1Text;
	
	TextMesh tmesh;
	
   	void Start () {
		cube1Text = GameObject.Find("CubeText");
		tmesh = (TextMesh)cube1Text.GetComponent(typeof(TextMesh));
	}
	
	void Update () {
		
    }
	
	void OnTriggerEnter (Collider other) {
		tmesh.text = "you just enter the Trigger";
	} 
	
	void OnTriggerExit(Collider other) {
		tmesh.text = "you just exit the Trigger";
	} 
}
