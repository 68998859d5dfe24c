/*
 * Offers weapons from shop objects in view. Each frame a 3-unit ray from the screen center shows
 * the buy button when it hits a shop object, and a tap swaps the active weapon for the matching
 * entry of allweapons.
 */
using System;
using UnityEngine;

[Serializable]
public class buyweapon : MonoBehaviour {
	
	public Camera camera4buy;//1
	
	public RaycastHit hit4buy;//2
	
	public GUITexture buy;//3
	public bool cansee;//4
	
	public Transform arm;//5
	
	public Transform[] allweapons;//6
	
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	Ray ray2 = camera4buy.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
	
		Debug.DrawRay(ray2.origin, ray2.direction * 3, Color.red);
		
		
		if(Physics.Raycast (ray2, out hit4buy, 3)){
			Debug.Log("Buy"+hit4buy.collider.gameObject.name.ToString());
			// Two shops match on the root's name and one on the hit collider's own name.
			if(hit4buy.collider.gameObject.transform.root.name.ToString() == "buyspas" || hit4buy.collider.gameObject.transform.root.name.ToString() == "buyaek" || hit4buy.collider.gameObject.name.ToString() == "buyak"){
				
				buy.active = true;
				
				foreach(Touch touch in Input.touches) {
				
		
					if(touch.phase == TouchPhase.Ended && buy.HitTest(touch.position)){
				
						// The weapon chosen below depends on the hit object's own name: buyaek
						// gives index 0, buyak gives 1 and buyspas gives 2.
						arm.active = false;
						
						if(hit4buy.collider.gameObject.name.ToString() == "buyspas"){
							allweapons[2].active = true;
							arm = allweapons[2];
						}
						
						
						if(hit4buy.collider.gameObject.name.ToString() == "buyaek"){
							allweapons[0].active = true;
							arm = allweapons[0];
						}
						
						if(hit4buy.collider.gameObject.name.ToString() == "buyak"){
							allweapons[1].active = true;
							arm = allweapons[1];
						}
						
						}
					}
				}
				// A hit that is no buy object hides the button as a miss does.
				else{
					cansee = false;
					buy.active = false;
				}
				}else{
					cansee = false;
					buy.active = false;
				}
		
				Debug.Log("CANSEE"+cansee);
				
		
	}
}
