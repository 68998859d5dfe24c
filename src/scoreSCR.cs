using UnityEngine;

/// <summary>
/// The score: the turret of gunScript2 sends ApplyPoints to it for each enemy it hits.
/// </summary>
[System.Serializable]
public class scoreSCR : MonoBehaviour {
	
	public int score;
	
	public void ApplyPoints(int points){
		score += points;
	}
}
