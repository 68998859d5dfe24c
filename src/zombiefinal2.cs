/*
 * Runs a tougher zombie variant with 150 health that attacks with a vomit effect and a forward
 * raycast instead of a message. Start picks random walk and attack animations and an agent speed.
 * Runners replace that speed with a whole number from their run range. Update switches between
 * chase and attack by the truncated distance to the Player-tagged target. While attacking, it runs
 * timed IsAttacking and StopAttacking cycles and, at most once per fireRate seconds, calls vomit
 * on the player's applicadamage component when the ray hits it. Pistol hits lower health, and
 * death removes the object three seconds after health reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class zombiefinal2 : MonoBehaviour
{
	public Transform target;
	public int healtzombie = 150;
	public bool isChasing = true;
	public bool isAttacking = false;
	public NavMeshAgent NavComponent;
	public Transform thisObject;
	public int stopDistance = 0;
	public bool isInTeleporter = false;
	public int minSpeedWalk = 0;
	public int maxSpeedWalk = 0;
	public int minSpeedRun = 0;
	public int maxSpeedRun = 0;
	public int minSpeedAttack = 0;
	public int maxSpeedAttack = 0;
	public bool isRunner = false;
	public int curSpeed = 0;
	public string moveAnimName = null;
	public string walkAnimName = null;
	public string runAnimName = null;
	public string attackAnimName = null;
	public string idleAnimName = null;
	public int timeToAttack = 0;
	public string damageAnimName = null;
	public string deathAnimName = null;
	public UnityScript.Lang.Array walkarray = new UnityScript.Lang.Array(new object[]{"walk01", "walk02", "walk03", "walk04", "walk05", "walk06"});
	public System.Object randomwalk = null;
	public UnityScript.Lang.Array attackarray = new UnityScript.Lang.Array(new object[]{"attack01", "attack02", "attack03"});
	public System.Object randomattack = null;
	public int curDistance;
	public bool deathplayed = false;
	public Transform vomit;
	public RaycastHit hit;
	void  Awake (){
		this.thisObject = this.transform;
	}
public int fireRate = 2;

float nextFire;
/// <summary>
/// True while waitFunction is running, so only one attack cycle runs at a time.
/// </summary>
bool attackwaiting;

	void  Start (){
		
// Int Range excludes 6, so randomwalk is 0..5: every walk name and speed branch can be chosen.
this.randomwalk = UnityEngine.Random.Range(0, 6);
// 0 to 2 is returned, so every attack name can be picked.
this.randomattack = UnityEngine.Random.Range(0, 3);
this.target = GameObject.FindWithTag("Player").transform;
this.NavComponent = (NavMeshAgent)this.thisObject.GetComponent(typeof(NavMeshAgent));
// Runners take curSpeed from the run range; the others take the agent speed from randomwalk.
if (this.isRunner)
{
	// Int Range excludes the maximum, so min 3 and max 6 give 3, 4 or 5. If the two are equal, the
	// result is that value.
	this.curSpeed = UnityEngine.Random.Range(this.minSpeedRun, this.maxSpeedRun);
	this.moveAnimName = this.runAnimName;
}
if (((int)randomwalk == 0))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 6f);
}
if (((int)randomwalk == 1))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 6f);
}
if (((int)randomwalk == 2))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 2f);
}
if (((int)randomwalk == 3))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 5f);
}
if (((int)randomwalk == 4))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 5f);
}
if (((int)randomwalk == 5))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 5f);
}
// This comes after the walk branches, so for runners it replaces the random walk speed.
if (this.isRunner)
{
	this.NavComponent.speed = this.curSpeed;
}
}
	void  Update (){
		
// Truncated to an int, so with stopDistance 0 the zombie attacks only when the target is less than
// 1 unit away.
this.curDistance = (int)(Vector3.Distance(this.target.position, this.thisObject.position));
this.NavComponent.stoppingDistance = this.stopDistance;

Debug.Log(this.deathplayed);
if ((this.curDistance <= this.stopDistance))
{
	this.isChasing = false;
	this.isAttacking = true;
}

if ((this.curDistance > this.stopDistance))
{
	this.isChasing = true;
	this.isAttacking = false;
}
if (this.isChasing && this.deathplayed == false)
{

	// Chase the target
	this.NavComponent.SetDestination(this.target.position);
	this.NavComponent.Resume();
	// The vomit effect runs only during attacks. It is turned off here while chasing and again in
	// death.
	this.vomit.particleEmitter.emit = false;
	this.animation.CrossFade(((string)this.walkarray[((int)this.randomwalk)]));
}

if ((this.isChasing == false))
{
	this.NavComponent.Stop();
	if ((this.isAttacking == false))
	{
		this.thisObject.animation.CrossFade(this.idleAnimName);
	}
}

if (this.isAttacking && this.deathplayed == false)
{
	// IsAttacking starts an attack and waitFunction sends StopAttacking timeToAttack seconds
	// later; the next attack starts after that.
	if (!this.attackwaiting)
	{
		this.BroadcastMessage("IsAttacking");
		this.StartCoroutine(this.waitFunction());
	}

	this.thisObject.LookAt(this.target);
	this.vomit.particleEmitter.emit = true;
	this.animation.CrossFade(((string)this.attackarray[((int)this.randomattack)]));

	// With fireRate 2 the ray is cast at most once every 2 seconds.
	if ((Time.time > this.nextFire))
	{
		this.nextFire = Time.time + this.fireRate;
        // The ray starts at the zombie and runs along its forward axis, which LookAt above has
        // just turned toward the target. Only the first collider hit counts, and it must be tagged
        // Player.
        Ray ray = new Ray(this.transform.position, this.transform.forward);  
        Physics.Raycast(ray, out hit);  

        if(hit.collider != null && hit.collider.gameObject.tag.ToString () == "Player" ) {

        	// The Player-tagged object must carry applicadamage, or scriptplayer is null and the
        	// call below fails.
        	applicadamage scriptplayer = (applicadamage)(hit.collider.gameObject.GetComponent (typeof(applicadamage)));

        	scriptplayer.vomit();

		}
		
	}
}
// death sets deathplayed at once, so this starts the death coroutine only one time.
if ((this.healtzombie <= 0 && this.deathplayed == false))
{
	this.StartCoroutine(this.death());
}
}

public IEnumerator waitFunction (){
this.attackwaiting = true;
yield return new WaitForSeconds(this.timeToAttack);
this.BroadcastMessage("StopAttacking");
this.attackwaiting = false;
}

/// <summary>
/// 50 per shot, so 150 health takes three hits. The hit animation is skipped on the killing shot so
/// it doesn't cut across the death animation.
/// </summary>
public void  damagepistol (){
this.healtzombie -= 50;
if ((this.healtzombie > 0))
{
this.thisObject.animation.Play(this.damageAnimName);
}
}

public IEnumerator death (){
this.vomit.particleEmitter.emit = false;
this.thisObject.collider.enabled = false;
this.deathplayed = true;
// Matching stopDistance to the current distance puts the zombie in the attack state, which stops
// the agent, while deathplayed keeps the chase and attack actions from running.
this.stopDistance = this.curDistance;
this.target = GameObject.FindWithTag("Player").transform;
this.target.BroadcastMessage("Enemydeath", 1);
this.thisObject.animation.Play(this.deathAnimName);
// The three-second wait gives the death animation time to play before Destroy.
yield return new WaitForSeconds(3);
UnityEngine.Object.Destroy(this.gameObject);
}
}
