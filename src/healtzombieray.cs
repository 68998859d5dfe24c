using UnityEngine;

/// <summary>
/// Health of the older ray-hit zombies: pistol body hits take 25, head hits 100, and at 0 or below
/// the object is destroyed.
/// </summary>
[System.Serializable]
public class healtzombieray : MonoBehaviour {
	
	public int healt = 100;
	
	public void damagepistol(){
		takedamage(25);
	}
	
	public void PistolHeadDamage(){
		takedamage(100);
	}
	
	void takedamage(int damage){
		healt -= damage;
		if(healt <= 0)
			Destroy(gameObject);
	}
}
