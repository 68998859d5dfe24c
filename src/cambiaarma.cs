using System;
using UnityEngine;

/// <summary>
/// Four-slot weapon bag: the switch button cycles through the slots and the buy button fills the
/// first empty one.
/// </summary>
[Serializable]
public class cambiaarma : MonoBehaviour {
	
	public bool onoff;//1
	
	public int countweapon;//2
	
	public GameObject pistola;//3
	public GameObject ak;//4
	public GameObject uzi;//5
	public GameObject Spas12;//6
	
	
	public GUITexture switchArea;//7
	public GUITexture buy;//8
	
	public Transform[] weaponbag;//9
	public Transform[] allweapons;//10
	
	
	
	public int courrentweapon;//11
	
	
	public int numbweapononbag;//12
	
	public int numberweaponbuy;//13
	
	public bool able;//14
	
	void Awake(){
		switchArea = GameObject.Find("cambiaarma").guiTexture;
		buy = GameObject.Find("Buy").guiTexture;
	}
	
	// Use this for initialization
	public virtual void Start () {
		
		weaponbag[courrentweapon] = allweapons[0];
		weaponbag[courrentweapon].active = true;
			
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		
				
		
		
		
		foreach(Touch touch in Input.touches) {
				
		
		if(touch.phase == TouchPhase.Ended && switchArea.HitTest(touch.position)){
				

				countweapon+= 1;
				
				// Wraps the index so slots cycle 0,1,2,3,0, passing over empty slots (slot 0 is
				// always filled).
				do{
				if(courrentweapon >= 3){
					courrentweapon = -1;
				}
				
				
				courrentweapon+= 1;
				}while(weaponbag[courrentweapon] == null);
				weaponbag[courrentweapon].active = true;
				
				// Only the selected slot stays active.
				for(int i = 0; i <= 3; i++){
					if(i != courrentweapon && weaponbag[i] != null){
					weaponbag[i].active = false;
					}
				}
				

				
			}
		
		
		
		if(touch.phase == TouchPhase.Ended && buy.HitTest(touch.position)){
				
			for(int i = 0; i <= 3; i++){
				if(weaponbag[i] == null){
					// Puts the weapon in the first empty slot and hides the other filled slots.
					weaponbag[i] = allweapons[numberweaponbuy];
					weaponbag[i].active = true;
					
					
					for(int j = 0; j <= 3; j++){
					if(j != i && weaponbag[j] != null){
					weaponbag[j].active = false;
					}
				}
				break;
				}
				
				
			}
				
			}
		
		}

	
}
}
