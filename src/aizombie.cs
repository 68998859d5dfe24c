using UnityEngine;
[System.Serializable]
public class aizombie : MonoBehaviour {
	public GameObject other;
	public float SpeedX=0.3f;
	public float SpeedZ=0.3f;
	
	public virtual  void walk (){
		animation.CrossFade("zombiewalkcycle");
		Vector3 startPos = transform.position;
		Vector3 endPos = other.transform.position;
		transform.LookAt(endPos);
		
		// The step is 8% of the target's world coordinates times the speed, not of the gap between
		// the two objects.
		float dx = (endPos.x-endPos.x*0.92f)*SpeedX;
		int dy = 0;
		float dz = (endPos.z-endPos.z*0.92f)*SpeedZ;
		
		// Translate in Self space after LookAt moves along the zombie's own axes, toward where it
		// faces.
		transform.Translate(dx,dy,dz,Space.Self);
		
		float dist = Vector3.Distance(startPos, endPos);
		print("Distanza tra "+startPos+" e "+endPos+" = "+dist);
		
		
	}
	
	public virtual  void Update (){		
		walk();
	}
}
