/*
 * Drives one zombie enemy. Each physics step it measures the whole-number distance to the object
 * tagged Player. While farther than stopDistance it chases with the NavMeshAgent; once within
 * range it faces the player, plays its attack animation and sends "zombie3" to the object named
 * Capsule at most once per fireRate seconds. The damage coroutines lower healtzombie and briefly
 * turn on the particle emitter, and FixedUpdate starts death once health is zero or below.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class zombiefinal3 : MonoBehaviour {
    public Transform target;
    /// <summary>
    /// Nothing here raises it, so it only falls until FixedUpdate starts death.
    /// </summary>
    public int healtzombie = 100;
    public bool isChasing = true;
    public bool isAttacking;
    public NavMeshAgent NavComponent;
    public Transform thisObject;
    public int stopDistance;
    public Transform headcollider;
    public int timeToAttack;
    public string damageAnimName;
    public string deathAnimName;
    public object runanim;
    public object randomwalk;
    public UnityScript.Lang.Array attackarray = new UnityScript.Lang.Array(new object[] { "attack01", "attack02", "attack03" });
    public object randomattack;
    public int curDistance;
    public bool deathplayed;
    public RaycastHit hit;
    public float fireRate = 1.3f;
    /// <summary>
    /// Starts at zero, so the first step in range sends a hit at once.
    /// </summary>
    private float nextFire;
    public Transform demageplayer;
    public moneySCR money;

    public virtual void Awake() {
        thisObject = transform;
    }

    public virtual void Start() {
        money = (moneySCR)FindObjectOfType(typeof(moneySCR));
        demageplayer = GameObject.Find("Capsule").transform;
        randomwalk = Random.Range(0, 5);
        // Picked once per zombie, so it reuses the same attack animation every time.
        randomattack = Random.Range(0, 3);
        target = GameObject.FindWithTag("Player").transform;
        NavComponent = (NavMeshAgent)thisObject.transform.GetComponent(typeof(NavMeshAgent));
        // Float Random.Range, so each zombie gets its own speed between 6 and 8.
        NavComponent.speed = Random.Range(6.0f, 8.0f);
    }

    public virtual void FixedUpdate() {
        // Calcolo distanza in intero
        curDistance = (int)Vector3.Distance(target.position, thisObject.position);

        NavComponent.stoppingDistance = stopDistance;
        // The distance is truncated, so with stopDistance 2 a real gap of 2.9 counts as 2 and
        // attacking begins. The two tests are complementary, so each step sets exactly one mode.
        if (curDistance <= stopDistance) {
            isChasing = false;
            isAttacking = true;
        }

        if (curDistance > stopDistance) {
            isChasing = true;
            isAttacking = false;
        }

        if (isChasing && !deathplayed) {
            NavComponent.SetDestination(target.position);
            // Resume is needed because Stop, from an earlier step in range, leaves the agent
            // halted.
            NavComponent.Resume();
            thisObject.animation.CrossFade("run");
        }

        if (!isChasing) NavComponent.Stop();

        if (isAttacking && !deathplayed) {
            thisObject.LookAt(target);
            // randomattack is 0 to 2 (the int Random.Range excludes its maximum), so any of the
            // three attack names is picked.
            thisObject.animation.CrossFade((string)attackarray[(int)randomattack]);

            // Time-based gate: with fireRate 1.3, hits go out at 0, 1.3 and 2.6 seconds while the
            // player stays in range, however many steps run between them.
            if (Time.time > nextFire) {
                nextFire = Time.time + fireRate;
                Debug.Log("colpito");
                demageplayer.SendMessage("zombie3");
            }
            StartCoroutine(waitFunction());
        }

        // death sets deathplayed before its first yield, so it starts only once even though health
        // stays non-positive.
        if (healtzombie <= 0 && !deathplayed) StartCoroutine(death());
    }

    public virtual IEnumerator waitFunction() {
        yield return new WaitForSeconds(timeToAttack);
    }

    public virtual IEnumerator damagepistol() {
        // The cast truncates toward zero, so 100 becomes 66, then 32, then -1: three body hits
        // kill from full health.
        healtzombie = (int)(healtzombie - 33.3f);
        thisObject.animation.PlayQueued(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
        Debug.Log("colpo ricevuto vita:" + healtzombie);
    }

    public virtual IEnumerator PistolHeadDamage() {
        // One head hit kills from full health, and the head collider is switched off so it cannot
        // be hit again.
        healtzombie -= 100;
        headcollider.collider.enabled = false;
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
        Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
    }

    public virtual IEnumerator damageak47() {
        healtzombie -= 24;
        // Skips restarting the hurt animation while it already plays, so rapid hits do not keep
        // resetting it.
        if (!animation.IsPlaying(damageAnimName))
            thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
    }

    public virtual IEnumerator Ak47HeadDamage() {
        healtzombie -= 49;
        if (!animation.IsPlaying(damageAnimName))
            thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
        Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
    }
    public virtual IEnumerator damagespas12() {
        healtzombie -= 50;
        // Unlike the AK routines, this restarts the damage animation on every hit.
        thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
    }

    public virtual IEnumerator spas12HeadDamage() {
        healtzombie -= 100;
        thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
    }

    public virtual IEnumerator death() {
        thisObject.collider.enabled = false;
        headcollider.collider.enabled = false;
        deathplayed = true;
        // Setting stopDistance to the current distance puts the zombie in range on the next step,
        // so FixedUpdate stops the agent while the death animation plays.
        stopDistance = curDistance;
        target = GameObject.FindWithTag("Player").transform;
        // Sends Enemydeath with value 1 to the player and all its children; the zombie is
        // destroyed three seconds later.
        target.BroadcastMessage("Enemydeath", 1);
        thisObject.animation.Play(deathAnimName);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

    public virtual IEnumerator aek() {
        // Four body hits take full health from 100 to exactly 0, which counts as dead.
        healtzombie -= 25;
        if (!animation.IsPlaying(damageAnimName))
            thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
    }

    public virtual IEnumerator aekHeadDamage() {
        healtzombie -= 30;
        if (!animation.IsPlaying(damageAnimName))
            thisObject.animation.Play(damageAnimName);
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.7f);
        particleEmitter.emit = false;
        Debug.Log("colpoTesta ricevuto vita:" + healtzombie);
    }
}
