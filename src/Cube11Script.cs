/*
 * Each frame, slides the object sideways by horizontal input divided by eight.
 */
using UnityEngine;

[System.Serializable]  

public class Cube11Script : MonoBehaviour {
	
	void Update(){		
	 float x = Input.GetAxis("Horizontal") ;
		
	transform.Translate(x/8f,0,0);
 	
	}

}  
