/*
 * Runs a weapon shop station. While a collider stays in its trigger, it offers the station's gun
 * if another weapon is held and money suffices, then offers ammo at half the gun's price. Buying
 * tells every BUY-tagged object, through changeweapon, which weapon is now held. Prices are
 * deducted from the moneySCR found at Start.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class buyGUN : MonoBehaviour {
	
	public GUITexture buy;//1
	public GUITexture buyAmmo;//2
	
	public GameObject arm;//3
	public GameObject gun;//4
	public GameObject[] guns;//5
	
	
	public int ngun;//6
	
	public int moneynow;//'7
	
	public moneySCR money4buy;//8
	
	public int[] gunsmoney;//9
	
	public bool canbuyammo;//10
	public bool nowcanbuy;//11
	
	public Transform seeHUDTEXT;//13
	// Use this for initialization
	public virtual void Start () {
		Debug.Log(arm);
		money4buy = (moneySCR)FindObjectOfType(typeof(moneySCR));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		moneynow = money4buy.money;
		
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerStay as a coroutine, so the yields below delay only that
	/// call's remaining steps while later frames start new calls.
	/// </summary>
	public virtual IEnumerator OnTriggerStay(Collider other) {
		
		Debug.Log("Entrato"+other);
		
		if(arm.name != gun.name || arm == null){
		if(moneynow >= gunsmoney[ngun]){
		
		buy.active = true;
		
				
		foreach(Touch touch in Input.touches) {
				
		if(touch.phase == TouchPhase.Ended && buy.HitTest(touch.position)){
				
				arm.active = false;
				SendNewMessage();
				arm = gun;
				arm.active = true;
				gunbuyedmoney();
				yield return new WaitForSeconds (0.1f);
				canbuyammo = true;
				nowcanbuy = true;
				}
		}
		
		}else{
			
			
			((TextMesh)seeHUDTEXT.GetComponent(typeof(TextMesh))).text = "No Money!!!";
			
			
		}
		 
		}
		
		
		
		
		
		// Ammo costs half the gun price with integer division, so a price of 75 charges 37.
		if(arm.name == gun.name && moneynow >= (gunsmoney[ngun]/2) && canbuyammo == true && nowcanbuy == true){
		Debug.Log(money4buy.money - (gunsmoney[ngun]/2) +"costo ammo");
		
		buyAmmo.active = true;
		foreach(Touch touch in Input.touches) {
				
		
		if(touch.phase == TouchPhase.Ended && buyAmmo.HitTest(touch.position)){
				arm.SendMessage("RestoreAmmo");
				ammobuyedmoney();
				canbuyammo = false;
				buyAmmo.active = false;
				// While canbuyammo is false, new calls skip the ammo offer for 0.1 s.
				yield return new WaitForSeconds (0.1f);
				
				canbuyammo = true;
				}
		}
		
		}
		
		
	}
	
	public virtual void OnTriggerExit(Collider other) {
		
		Debug.Log("Entrato"+other);
		
			buy.active = false;
			buyAmmo.active = false;
			
		
		((TextMesh)seeHUDTEXT.GetComponent(typeof(TextMesh))).text = "";
	}
	
	
	public virtual void SendNewMessage(){
		GameObject[] objs = GameObject.FindGameObjectsWithTag("BUY");
		
		for(int i = 0; i<objs.Length; i++){
			// Each receiver sets its arm to guns[ngun], so the index must be valid in every
			// receiver's guns array.
			objs[i].SendMessage("changeweapon",ngun);
		}
	}
	
	public virtual void changeweapon (int numberofgun) {
		arm = guns[numberofgun];
		
	}
	
	
	public virtual void gunbuyedmoney () {
		
		money4buy.money -= gunsmoney[ngun];
		
	
	}
	
	public virtual void ammobuyedmoney () {
		
		
		money4buy.money -= gunsmoney[ngun]/2;
		
	}
}
