/*
 * Arrow keys turn the object half a degree per frame. While space is held, a 4-unit line is drawn
 * from the gun along its forward direction. On release, a raycast destroys the first hit object
 * tagged Ennemi and sends ApplyPoints with 1 to the object named score.
 */
using UnityEngine;

[System.Serializable]  

public class gunScript2 : MonoBehaviour {
	public GameObject gun;
	
	LineRenderer lineRenderer;
	
	public void Start () {
		lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.SetWidth(0.1f,0.1f);
		
		
	}
	
	public void Update(){
		
	
		if(Input.GetKey("left")){
			transform.Rotate(0,-0.5f,0);	
		}
		
		if(Input.GetKey("right")){
			transform.Rotate(0,0.5f,0);	
		}
		
		if(Input.GetKey("up")){
			transform.Rotate(-0.5f,0,0);	
		}
		
		if(Input.GetKey("down")){
			transform.Rotate(0.5f,0,0);	
		}
	
		
		if(Input.GetKey("space"))
		{		
		lineRenderer.SetPosition(0,gun.transform.position);	
		Vector3 forward = gun.transform.TransformDirection(Vector3.forward);
		lineRenderer.SetPosition(1,gun.transform.position+(forward*4));
		}
		
		if(Input.GetKeyUp("space")){
		    Vector3 forward = gun.transform.TransformDirection(Vector3.forward);
		
		    RaycastHit hit = new RaycastHit();
		
		    // The ray starts at this object's position but follows the gun's forward direction.
		    bool isHit = Physics.Raycast(transform.position, forward, out hit);
		
		    if(isHit){
			    if(hit.collider.gameObject.tag == "Ennemi"){
				    Destroy(hit.collider.gameObject);
				    GameObject score = GameObject.Find("score");
				    score.SendMessage("ApplyPoints", 1);
			    }
		    }
		
		    // Putting both line ends at the same point 100 units up collapses the line, so it
		    // stays hidden until space is held again.
		    lineRenderer.SetPosition(0,Vector3.up*100);	
		    lineRenderer.SetPosition(1,Vector3.up*100);	
		}
		
	}
		
	
}
