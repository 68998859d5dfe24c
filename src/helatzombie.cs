using UnityEngine;

/// <summary>
/// Each Enemy-tagged collider entering the trigger removes 50, so the default 100 lasts two
/// entries.
/// </summary>
[System.Serializable]
public class helatzombie : MonoBehaviour {
	public GameObject bloodPrefab;
	 public int healt = 100;

	// Use this for initialization
	public  void  Start (){
	
	}
	
	// Update is called once per frame
	public  void  Update (){
	
	}

	public void  OnTriggerEnter ( Collider colpo  ){
			if(colpo.tag == "Enemy"){
	 		healt-= 50;

	 		// Blood spawns on every hit, including the one that destroys the object.
	 		Instantiate(bloodPrefab, transform.position, transform.rotation);
	 		if(healt <= 0)
	 		Destroy(gameObject);}
	}

}
