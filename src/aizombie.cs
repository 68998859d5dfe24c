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
		
		// The step is 8% of the gap between the two objects times the speed.
		float dx = (endPos.x-startPos.x)*0.08f*SpeedX;
		int dy = 0;
		float dz = (endPos.z-startPos.z)*0.08f*SpeedZ;
		
		// Translate in world space, toward the target.
		transform.Translate(dx,dy,dz,Space.World);
		
		float dist = Vector3.Distance(startPos, endPos);
		print("Distanza tra "+startPos+" e "+endPos+" = "+dist);
		
		
	}
	
	public virtual  void Update (){		
		walk();
	}
}
