/*
 * A zombie enemy that follows the Player-tagged object on a NavMeshAgent and attacks it when
 * close. Start sets the zombie's look and pace at random: a walk animation index, an attack
 * animation index, an agent speed tied to that walk, and one of the first two audio clips. Each
 * FixedUpdate turns the distance to the target into a chase or attack state and sends "zombie1" to
 * the object named "Capsule" at most once per fireRate seconds. The public damage coroutines lower
 * healtzombie, emit particles for a moment and credit money through moneySCR. Once health reaches
 * zero, death disables the colliders and destroys the object three seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class zombiefinal : MonoBehaviour
{
	public Transform target;
	public int healtzombie = 100;
	public bool isChasing = true;
	public bool isAttacking = false;
	public NavMeshAgent NavComponent;
	public Transform thisObject;
	public int stopDistance = 0;
	public Transform headcollider;
	public int timeToAttack = 0;
	public string damageAnimName = null;
	public string deathAnimName = null;
	public UnityScript.Lang.Array walkarray = new UnityScript.Lang.Array(new object[]{"walk01", "walk02", "walk03", "walk04", "walk05", "walk06"});
	public System.Object randomwalk = null;
	public UnityScript.Lang.Array attackarray = new UnityScript.Lang.Array(new object[]{"attack01", "attack02", "attack03"});
	public System.Object randomattack = null;
	/// <summary>
	/// Distance truncated to a whole number, so 2.9 units reads as 2; with stopDistance 2 that
	/// already counts as attack range.
	/// </summary>
	public int curDistance;
	public bool deathplayed = false;
	public RaycastHit hit;
	public float fireRate = 1.3f;
	/// <summary>
	/// Time before which no further hit message is sent; it starts at 0, so the first attacking
	/// frame sends one at once.
	/// </summary>
	float nextFire;
	public Transform demageplayer;
	public moneySCR money;
	public bool zombiehited = false;
	public AudioClip[] audioarray;
	void  Awake (){
		this.thisObject = this.transform;
	}

	void  Start (){
this.money = (moneySCR)(UnityEngine.Object.FindObjectOfType(typeof(moneySCR)));
// Int Range(0, 2) returns 0 or 1, so only the first two clips are ever chosen, and audioarray
// needs at least two entries.
this.audio.clip = this.audioarray[UnityEngine.Random.Range(0, 2)];
this.audio.Play();
// GameObject.Find returns null when no object has this name, and reading .transform would then
// throw.
this.demageplayer = GameObject.Find("Capsule").transform;
// Random.Range with int arguments excludes the upper bound, so randomwalk is 0..5: every walk
// name and speed branch can be chosen.
this.randomwalk = UnityEngine.Random.Range(0, 6);
// Int Range(0, 3) yields 0 to 2, so every attack name can be picked.
this.randomattack = UnityEngine.Random.Range(0, 3);
this.target = GameObject.FindWithTag("Player").transform;
this.NavComponent = (NavMeshAgent)this.thisObject.transform.GetComponent(typeof(NavMeshAgent));
// Each walk index has its own speed range, e.g. randomwalk 2 gives a speed between 1 and 2, slower
// than the other walks.
if (((int)this.randomwalk == 0))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 6f);
}
if (((int)this.randomwalk == 1))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 6f);
}
if (((int)this.randomwalk == 2))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 2f);
}
if (((int)this.randomwalk == 3))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 5f);
}
if (((int)this.randomwalk == 4))
{
	this.NavComponent.speed = UnityEngine.Random.Range(1f, 5f);
}
if (((int)this.randomwalk == 5))
{
	this.NavComponent.speed = UnityEngine.Random.Range(2f, 5f);
}
}

/// <summary>
/// A body shot removes 25, so full health of 100 takes four hits. zombiehited holds the agent still
/// in FixedUpdate for the 0.8 s reaction.
/// </summary>
public IEnumerator damagepistol (){
this.healtzombie -= 25;
this.NavComponent.Stop ();
this.animation["getHit02"].speed = 0.85f;
this.thisObject.animation.Play("getHit02");
this.particleEmitter.emit = true;
zombiehited = true;
					this.money.moneyadd(10);
					yield return new WaitForSeconds(0.8f);
this.particleEmitter.emit = false;
zombiehited = false;
Debug.Log("colpo ricevuto vita:" + this.healtzombie);
}

/// <summary>
/// Removes 100, so one head shot kills at full health. The head collider is turned off, so no
/// further head hits register.
/// </summary>
public IEnumerator PistolHeadDamage (){
this.healtzombie -= 100;
this.headcollider.collider.enabled = false;
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
					this.money.moneyadd(20);
this.particleEmitter.emit = false;
Debug.Log("colpoTesta ricevuto vita:" + this.healtzombie);
}

/// <summary>
/// 24 per hit, so 100 health needs five hits (four leave 4). The clip restarts only when it is not
/// already playing, so rapid fire does not keep resetting it.
/// </summary>
public IEnumerator damageak47 (){
this.healtzombie -= 24;
if (!this.animation.IsPlaying(this.damageAnimName))
{
this.thisObject.animation.Play(this.damageAnimName);
}
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
					this.money.moneyadd(10);
this.particleEmitter.emit = false;
}

/// <summary>
/// 49 per hit, so three hits kill from full (two leave 2).
/// </summary>
public IEnumerator Ak47HeadDamage (){
this.healtzombie -= 49;
if (!this.animation.IsPlaying(this.damageAnimName))
{
this.thisObject.animation.Play(this.damageAnimName);
}
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
this.particleEmitter.emit = false;
					this.money.moneyadd(50);
Debug.Log("colpoTesta ricevuto vita:" + this.healtzombie);
}

public IEnumerator damagespas12 (){
this.healtzombie -= 100;
this.thisObject.animation.Play(this.damageAnimName);
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
this.particleEmitter.emit = false;
					this.money.moneyadd(10);
}

/// <summary>
/// 40 per hit: three hits kill from 100, since two leave 20.
/// </summary>
public IEnumerator aek (){
this.healtzombie -= 40;
if (!this.animation.IsPlaying(this.damageAnimName))
{
this.thisObject.animation.Play(this.damageAnimName);
}
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
					this.money.moneyadd(10);
this.particleEmitter.emit = false;
}

/// <summary>
/// 50 per hit, so two head hits kill from full health.
/// </summary>
public IEnumerator aekHeadDamage (){
this.healtzombie -= 50;
if (!this.animation.IsPlaying(this.damageAnimName))
{
this.thisObject.animation.Play(this.damageAnimName);
}
this.particleEmitter.emit = true;
yield return new WaitForSeconds(0.7f);
this.particleEmitter.emit = false;
					this.money.moneyadd(50);
Debug.Log("colpoTesta ricevuto vita:" + this.healtzombie);
}

	void  FixedUpdate (){
this.curDistance = (int)(Vector3.Distance(this.target.position, this.thisObject.position));

this.NavComponent.stoppingDistance = this.stopDistance;
// During a pistol hit reaction the agent stays stopped, and the two range checks below leave the
// chase and attack flags as they were.
if (zombiehited)
{
this.NavComponent.Stop ();
}
if (curDistance <= this.stopDistance && !zombiehited)
{
	this.isChasing = false;
	this.isAttacking = true;
}

if (curDistance > this.stopDistance && !zombiehited)
{
	this.isChasing = true;
	this.isAttacking = false;
}
if (this.isChasing && this.deathplayed == false && !zombiehited)
{

	// Chase the target
	this.NavComponent.SetDestination(this.target.position);
	this.NavComponent.Resume();

	this.animation.CrossFade(((string)this.walkarray[((int)this.randomwalk)]));
}

if ((this.isChasing == false))
{
	this.NavComponent.Stop();
}
if (this.isAttacking && this.deathplayed == false)
{
	this.thisObject.LookAt(this.target);
	this.animation.CrossFade(((string)this.attackarray[((int)this.randomattack)]));

	// With fireRate 1.3 the player gets at most one "zombie1" message every 1.3 seconds while in
	// range.
	if ((Time.time > this.nextFire))
	{
		this.nextFire = Time.time + fireRate;
		Debug.Log("colpito");
		this.demageplayer.SendMessage("zombie1");
	}

	this.StartCoroutine(this.waitFunction());
}
// death sets deathplayed before its first yield, so this check fails on the next frame and the
// coroutine starts only once.
if ((this.healtzombie <= 0 && this.deathplayed == false))
{
	this.StartCoroutine(this.death());
}

}

public IEnumerator waitFunction (){
yield return new WaitForSeconds(this.timeToAttack);
}

public IEnumerator death (){
	// 50 is credited for the kill, on top of the reward from the hit itself.
	this.money.moneyadd(50);
	this.thisObject.collider.enabled = false;
	this.headcollider.collider.enabled = false;
	this.deathplayed = true;
	// With stopDistance set to the current distance, the range check puts the zombie in the attack
	// state, which stops the agent. The chase and attack actions are skipped because deathplayed
	// is set.
	this.stopDistance = this.curDistance;
	this.target = GameObject.FindWithTag("Player").transform;
	
	this.target.BroadcastMessage("Enemydeath" , 1);

	this.thisObject.animation.Play(this.deathAnimName);
	// The three-second wait lets the death animation play before the object is removed.
	yield return new WaitForSeconds(3);
	UnityEngine.Object.Destroy(this.gameObject);
}
}
