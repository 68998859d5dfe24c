/*
 * Drives a zombie toward the object tagged Player with its NavMeshAgent and switches it to
 * attacking once it is within stopDistance. Start fixes a random speed from the run or walk range
 * for the zombie's life. Update re-measures the distance every frame and either chases or halts
 * the agent. While attacking, it broadcasts IsAttacking and StopAttacking to this object and its
 * children, paced by waitFunction.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ZombieEnemy2 : MonoBehaviour {
	
	public Transform target;
		
	public bool isChasing = true;
	public bool isAttacking;
	
	public NavMeshAgent NavComponent;
		
	public Transform thisObject;
	
	public int stopDistance = 3;
		
	
	public bool isInTeleporter;
	
	public float minSpeedWalk;
	public float maxSpeedWalk;
	public float minSpeedRun;
	public float maxSpeedRun;
	public float minSpeedAttack;
	public float maxSpeedAttack;
	public bool isRunner;
	
	public float curSpeed;
		
	public string moveAnimName;
	public string walkAnimName ;
	public string runAnimName;
	public string attackAnimName;
	public string idleAnimName;
	public int timeToAttack;
	bool attackwaiting;
	
	/// <summary>
	/// This field is static, so every zombie shares one value; it holds the boxed distance from
	/// whichever instance ran Update last.
	/// </summary>
	public static object distanza;
	
	//***************************************AWAKE***************************************	
	public virtual  void Awake (){
		thisObject = transform;	
	}
	
	//***************************************START***************************************	
	public virtual  void Start (){
		
		target = GameObject.FindWithTag("Player").transform;	
		NavComponent = ((NavMeshAgent)transform.GetComponent(typeof(NavMeshAgent)));
		
		if(isRunner){
			curSpeed = Random.Range(minSpeedRun, maxSpeedRun);
		}
		
		if(isRunner==false){
			curSpeed = Random.Range(minSpeedWalk, maxSpeedWalk);
		}
		
		NavComponent.speed = curSpeed;
	}
	
	
	//***************************************UPDATE***************************************
	public virtual  void Update (){
				
		float curDistance = Vector3.Distance (target.position, thisObject.position);
		
		// The agent halts at 2.5 units, but attacking starts at stopDistance (3 by default), so a
		// zombie that arrives is already in attack range.
		NavComponent.stoppingDistance = 2.5f;
		
		distanza = curDistance;
		
		//Distance Check
		if (curDistance <= stopDistance) {
			// A distance of exactly stopDistance counts as attacking.
			isChasing = false;
			isAttacking = true;				
		}
		
		//Distance Check
		if (curDistance > stopDistance) {
			isChasing = true;
			isAttacking = false;
		}
		
		
			
		//Si sta muovendo per andare a cercare il target
		if (isChasing) {
			// The destination is reset every frame so the path follows a moving player; Resume
			// undoes an earlier Stop.
			NavComponent.SetDestination (target.position);
			NavComponent.Resume();
		}

		if(isChasing==false){
			NavComponent.Stop();
		}
			
		//Sta attaccando
		if (isAttacking && !attackwaiting) {			
			// attackwaiting stays true until waitFunction ends, so IsAttacking is sent once per
			// timeToAttack seconds rather than every frame.
			BroadcastMessage("IsAttacking",SendMessageOptions.DontRequireReceiver);
			StartCoroutine(waitFunction());
		}
	}	
	
	// One attack at a time: StopAttacking goes out timeToAttack seconds after IsAttacking.
	public virtual  IEnumerator waitFunction (){
		attackwaiting = true;
		yield return new WaitForSeconds(timeToAttack);
		BroadcastMessage("StopAttacking",SendMessageOptions.DontRequireReceiver);
		attackwaiting = false;
	}
}
