using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpawnandCount : MonoBehaviour {

	public int enemykilled ; // used to count the enemy killed
	/// <summary>
	/// Grows by 5 after every wave: 5, 10, 15, and so on.
	/// </summary>
	public int enemy4wave = 5; // this value is how many enemy you need to kill in order to go to the next wave
	public int spawned ;  //count how many enemy is spawned
	public int money;
	

	public Transform[] spawn; //spawn area
	public Transform currentspawn;
	
	public Transform enemy1; // enemy clone
	public Transform enemy2; // enemy clone
	public Transform[] enemies;

	
	public Transform endwavesound;
	public int enemy1wave7= 23;
	public int enemy2wave7 = 10;
	public int enemy3wave7 = 2;

	// spawn rate between zombie
 
public int SpawnRate = 1; // spawn interval zombie
	private float nextSpawn;

	public int WaveRate=5;
	private float nextWave;

    public Transform TextWave;
    public int WaveCount = 1;



	// Use this for initialization
	void Start () {
		//quando inizia il gioco
		StartCoroutine (dispaywave());
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
		// Spawns one enemy per SpawnRate seconds until the wave's quota has spawned. Nothing
		// spawns during the WaveRate pause after a wave ends.
		if(Time.time > nextSpawn && spawned<=enemy4wave-1 && Time.time>nextWave)
		{
			
			nextSpawn = Time.time+ SpawnRate;
			//1 WAVE
		if(WaveCount <=2)
		{
				
			// Random.Range with int arguments excludes the maximum, so only spawn[0] to spawn[2]
			// are used. At least three entries are required.
			currentspawn = spawn[Random.Range(0,3)];
			Instantiate(enemies[0],currentspawn.position,currentspawn.rotation);
		
			
			spawned++;	
		}
		if(WaveCount>=3 && WaveCount<=6)
		{
			
			currentspawn = spawn[Random.Range(0,3)]; //spawn where you can spawn enemy
			// Waves 3 to 6 spawn enemies[0] until WaveCount*4 + 1 have appeared, then enemies[1].
			// Wave 3 needs 15 kills: 13 basic enemies, then 2 of the second type.
			if(spawned<=WaveCount*5-WaveCount)
			{
			Instantiate(enemies[0],currentspawn.position,currentspawn.rotation); //instaniate the enemy
			}
			else
			{
				Instantiate(enemies[1],currentspawn.position,currentspawn.rotation);
				Debug.Log("enemy2");
			}
			
			spawned++;
		}
		//ENENMIES WAVE 7
		if(WaveCount > 6)
		{
			
			currentspawn = spawn[Random.Range(0,3)]; //spawn where you can spawn enemy
			
				// From wave 7 on, the split is enemy1wave7 of type 0, then enemy2wave7 of type 1,
				// then type 2 for the rest. Wave 7's quota of 35 gives 23, 10 and 2.
				if(spawned <enemy1wave7)
				{
					Instantiate(enemies[0],currentspawn.position,currentspawn.rotation);
				
				}
				if(spawned>=enemy1wave7 && spawned<enemy2wave7 + enemy1wave7)
				{
					Instantiate(enemies[1],currentspawn.position,currentspawn.rotation);
				Debug.Log("enemy2");
				}
				if(spawned >= enemy1wave7+enemy2wave7)
				{
					Instantiate(enemies[2],currentspawn.position,currentspawn.rotation);
				Debug.Log("enemy3");
				}
			
			spawned++;
		}

		}
	
		// A wave ends when kills equal the quota. The counters then reset and the quota rises.
		if(enemykilled == enemy4wave)
		{
			//called when round end
			
				WaveCount++;
				// WaveCount is incremented before this, so the banner shows the new wave number.
				StartCoroutine(dispaywave());
				// Sets the WaveRate-second pause before the next wave starts spawning.
				waveTime();
				enemy4wave = enemy4wave+5; //increment enenmy need to kill to go to next round
				
				enemykilled = 0;
				spawned = 0;
				endwavesound.audio.Play();
				
			// From wave 8 on, the counts grow by 2, 2 and 1. Wave 8 gets 25, 12 and 3, matching
			// its quota of 40.
			if(WaveCount>7)
			{
			incrementenemy();	
			}
			
		}
		
	}
	
	public void Enemydeath(float death)
	{
		// The same value is added to both kills and money, truncated to an int.
		enemykilled = (int)(enemykilled + death);
		money = (int)(money + death);
	}
		
	IEnumerator dispaywave ()
	{
        // The wave banner stays visible for 3 seconds, then clears.
        TextWave.GetComponent<TextMesh>().text = "Wave  " + WaveCount;
        yield return new WaitForSeconds(3);
        TextWave.GetComponent<TextMesh>().text = "";

	}
	
	public void waveTime()
	{
		nextWave = Time.time+ WaveRate;
	}
	
	public void incrementenemy()
{
	enemy1wave7 +=2;
	enemy2wave7+=2;
	enemy3wave7+=1;
	
}
	
	void OnGUI() 
	{
	
		
		

	GUI.Label( new Rect(Screen.width/2,0,100,100),"$:"+money);
	}
}
