/*
 * A component whose Start and Update are empty, so attaching it changes nothing at runtime.
 */
using UnityEngine;
[System.Serializable]
public class aimaek2 : MonoBehaviour {
	
	//***************************************START***************************************
	public virtual  void Start (){
		
		
	}
	
	
	public virtual  void Update (){
		
	}
}
