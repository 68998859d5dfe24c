/*
 * Drives an enemy that follows the object tagged Player across the NavMesh and attacks it when
 * close. Start picks a random speed and move animation from the run or walk settings, and Update
 * then compares the distance with stopDistance every frame, chasing beyond it and attacking within
 * it. waitFunction keeps attackwaiting true for timeToAttack seconds, so only one attack cycle
 * runs at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZombieScript : MonoBehaviour {

public Transform target;
public bool isChasing = true;
public bool isAttacking = false;
public NavMeshAgent NavComponent;
public Transform thisObject;
public int stopDistance;
public bool isInTeleporter;
public int minSpeedWalk;
public int maxSpeedWalk;
public int minSpeedRun;
public int maxSpeedRun;
public int minSpeedAttack;
public int maxSpeedAttack;

public bool isRunner;
public int curSpeed;

public string moveAnimName;
public string walkAnimName;
public string runAnimName;
public string attackAnimName;
public string idleAnimName;
public int timeToAttack;
bool attackwaiting;

void Awake (){
	thisObject = transform;
}

void Start () {
	target = GameObject.FindWithTag ("Player").transform; //seleziona collider del player
	
	NavComponent = (NavMeshAgent)this.transform.GetComponent(typeof(NavMeshAgent));
	
	if(isRunner){
		// Integer Random.Range excludes its maximum, so minSpeedRun 3 and maxSpeedRun 6 give 3, 4
		// or 5.
		curSpeed = Random.Range(minSpeedRun, maxSpeedRun);
		moveAnimName = runAnimName;

}
	
	if(isRunner == false){
		curSpeed = Random.Range(minSpeedWalk, maxSpeedWalk);
		moveAnimName = walkAnimName;}
	
	NavComponent.speed = curSpeed;
}

void Update () {
	float curDistance = Vector3.Distance (target.position, thisObject.position);
	
	// Copied every frame so a change to stopDistance at runtime reaches the agent.
	NavComponent.stoppingDistance = stopDistance;
	
	// A distance exactly equal to stopDistance counts as attacking, and the two tests are
	// exclusive, so one state is always set.
	if (curDistance <= stopDistance){
		isChasing = false;
		isAttacking = true;}
		
	if (curDistance > stopDistance){
		isChasing = true;
		isAttacking = false;}
	
		//can move
		if(isChasing){
			NavComponent.SetDestination (target.position);
			NavComponent.Resume ();
			thisObject.animation.CrossFade(moveAnimName);
		}
	
		//cant move
		if(isChasing == false){
			NavComponent.Stop();
			if(isAttacking == false){
				thisObject.animation.CrossFade(idleAnimName);}}
		
		//attack
		if(isAttacking && !attackwaiting){
		// IsAttacking starts an attack and waitFunction sends StopAttacking timeToAttack seconds
		// later; the next attack starts after that. Each needs a receiver in this hierarchy or
		// Unity logs an error.
		BroadcastMessage("IsAttacking");
		thisObject.animation.CrossFade(attackAnimName);
		StartCoroutine(waitFunction());
		}
}

IEnumerator waitFunction() {
	attackwaiting = true;
	yield return new WaitForSeconds(timeToAttack);
	BroadcastMessage("StopAttacking");
	attackwaiting = false;
}

}
