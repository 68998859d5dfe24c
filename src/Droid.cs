/*
 * Drives the object forward until a forward raycast finds an object whose name contains Cube
 * within 1.5 units. It then backs away and turns before walking again. A line renderer draws the
 * 1.5-unit sensing ray each frame.
 */
using UnityEngine;

[System.Serializable]  

public class Droid : MonoBehaviour {
	
	float rotateDir = 1f;
	
	LineRenderer lineRenderer;	
	
	/// <summary>
	/// Phase counter: 0 walks forward, 1 to 11 back up while rerolling the turn direction, and 12
	/// to 80 rotate one degree per frame using the last roll, after which it returns to 0.
	/// </summary>
	private int collideDetect;
	
   	void Start(){
		lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.SetWidth(0.05f,0.05f);
	}
	
	
	void Update () {	   	
		
		if (collideDetect == 0) {
		    transform.Translate(0, 0, 0.05f);
		} else if (collideDetect < 12) {
		    transform.Translate(0, 0, -0.05f);
		    collideDetect++;
		    
		    if (Random.value <= 0.5f) {
		        rotateDir = -1;
		    } else {
		        rotateDir = 1;
		    }
		} else {
		    transform.Rotate(0, rotateDir, 0);
		    collideDetect++;
		    
		    if (collideDetect > 80) {
		        collideDetect = 0;
		    }
		}
	 
		lineRenderer.SetPosition(0,transform.position);	
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		lineRenderer.SetPosition(1,transform.position+(forward*1.5f));		
		
		RaycastHit hit = new RaycastHit();
		
		bool isHit = Physics.Raycast(transform.position, forward, out hit);
		
		if(isHit){
			if(hit.collider.gameObject.name.Contains("Cube")){
				if(hit.distance < 1.5f){
					// A new close hit during any phase, including turning, restarts the back-up
					// phase at 1.
					collideDetect = 1;		
				}
			}
		}	
    }		
}
