/*
 * Spawns zombies in waves. FixedUpdate releases one enemy every SpawnRate seconds until the wave
 * total enemy4wave is reached. When the kills reported through Enemydeath equal that total, it
 * starts the next wave, five larger. Nenemy1, Nenemy2 and Nenemy3 split each wave into consecutive
 * blocks of the three enemy prefabs, and dispaywave shows the new wave number for three seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SpawnerV1002 : MonoBehaviour {
	public Transform[] spawn;
	public Transform currentspawn;
	public Transform[] enemies;
	public int Nenemyspawned;
	public int enemy4wave;
	public int SpawnRate =2 ;
	private float nextSpawn=0.0f;
	public int enemykilled=0;
	public int round=0;
	public int Nenemy1;
	public int Nenemy2=0;
	public int Nenemy3=0;
	public Transform TextWave;
	public int forprefszombiekilled=0;
	
	// Use this for initialization
	public virtual void  Start (){
		enemy4wave=5;
		Nenemy1=enemy4wave;
	}
	
	public virtual void  FixedUpdate (){
		Debug.Log(Random.Range(0,4));
		Debug.Log("round"+round);
		// Spawning is allowed while spawned minus killed is 7 or less, so up to 8 enemies can be
		// alive at once.
		if((Nenemyspawned<enemy4wave)&&(Time.time>nextSpawn)&&(Nenemyspawned-enemykilled<=7)){
			nextSpawn=Time.time+SpawnRate;
			// The int overload of Random.Range excludes its maximum, so only spawn points 0 to 2
			// are used.
			currentspawn=spawn[Random.Range(0,3)];
			// spawna i primi nemici
			if(Nenemyspawned<Nenemy1){
				Instantiate(enemies[0], currentspawn.position,currentspawn.rotation);
				Nenemyspawned++;
			}
			// spawna gli altri
			else if((Nenemyspawned>=Nenemy1)&&(Nenemyspawned<Nenemy1+Nenemy2)){
				Instantiate(enemies[1], currentspawn.position,currentspawn.rotation);
				Nenemyspawned++;
			}
			//spawna ancora altri
			else if((Nenemyspawned>=Nenemy1+Nenemy2)&&(Nenemyspawned<Nenemy1+Nenemy2+Nenemy3)){
				Instantiate(enemies[2], currentspawn.position,currentspawn.rotation);
				Nenemyspawned++;
			};
			
		};
		// This is an equality test, so the wave advances only when kills land exactly on
		// enemy4wave.
		if(enemy4wave==enemykilled){
			// Traced: wave one is 5 of prefab 0; rounds 1 and 2 bring 10 and 15 of prefab 0; round
			// 3 brings 20 as 19 plus 1 of prefab 1; round 5 brings 30 as 26, 3 and 1. The three
			// counts always sum to enemy4wave.
			enemy4wave=enemy4wave+5;
			enemykilled=0;
			Nenemyspawned=0;
			round++;
			StartCoroutine(dispaywave());
			Debug.Log("round"+round);
			//nemici da spawnare
			//nespawna primi nemici
			if(round<3){Nenemy1=enemy4wave;};
			//nespawna secondi nemici
			if((round>=3)&&(round<5)){Nenemy2++;
				Nenemy1=enemy4wave;
				Nenemy1=Nenemy1-Nenemy2;	
				
			};
			//nespawna terzi nemici
			if(round>=5){Nenemy3++;Nenemy2++;
				Nenemy1=enemy4wave;
				Nenemy1=Nenemy1-Nenemy2-Nenemy3;
				
			};
			
		};
		Debug.Log(enemykilled);
		
	}
	
	public virtual  void Enemydeath(float death) {
	// The float is added and then truncated, e.g. enemykilled 3 with death 0.5 stays 3;
	// forprefszombiekilled counts every call.
	enemykilled=(int)(enemykilled+death);
	forprefszombiekilled++;
	}
	public virtual  IEnumerator dispaywave (){
		((TextMesh)TextWave.GetComponent(typeof(TextMesh))).text = "Wave  "+round;
		TextWave.animation.Play();
		// The label and its animation stay for three seconds before being rewound and cleared.
		yield return new WaitForSeconds (3);
		TextWave.animation.Rewind();
		((TextMesh)TextWave.GetComponent(typeof(TextMesh))).text = string.Empty;
	}
}
