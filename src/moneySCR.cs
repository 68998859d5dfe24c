using UnityEngine;

/// <summary>
/// The player's money: zombies pay into it through moneyadd, the shops read and charge money.
/// </summary>
[System.Serializable]
public class moneySCR : MonoBehaviour {
	
	public int money;
	
	public void moneyadd(int amount){
		money += amount;
	}
}
