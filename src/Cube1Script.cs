/*
 * Each frame, slides the object sideways by horizontal input divided by six.
 */
using UnityEngine;

[System.Serializable]  

public class Cube1Script : MonoBehaviour {
	
	void Update(){		
	 float x = Input.GetAxis("Horizontal") ;
		
	transform.Translate(x/6f,0,0);
 	
	}

}  
