/*
 * Drives a chasing enemy on a NavMesh toward the object tagged Player. Start picks a random
 * integer speed and a movement animation once. Each Update measures the distance to the target,
 * then either steers the agent there with the move animation or stops it and starts attacks at
 * close range. The attackwaiting flag set in waitFunction keeps one attack cycle running at a
 * time.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class zombie : MonoBehaviour
{
    public Transform target;
    public bool isChasing = true;
    public bool isAttacking;
    public NavMeshAgent NavComponent;
    public Transform thisObject;
    /// <summary>
    /// Used both as the agent's stopping distance and as the attack range in Update.
    /// </summary>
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

    public virtual void Awake()
    {
        thisObject = transform;
    }

    public virtual void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        NavComponent = (NavMeshAgent)thisObject.transform.GetComponent(typeof(NavMeshAgent));
        if (isRunner)
        {
            // Integer Random.Range excludes its maximum: min 2 and max 5 give 2, 3 or 4.
            curSpeed = UnityEngine.Random.Range(minSpeedRun, maxSpeedRun);
            moveAnimName = runAnimName;
        }
        if (!isRunner)
        {
            curSpeed = UnityEngine.Random.Range(minSpeedWalk, maxSpeedWalk);
            moveAnimName = walkAnimName;
        }
        NavComponent.speed = curSpeed;
    }

    public virtual void Update()
    {
        float curDistance = Vector3.Distance(target.position, thisObject.position);
        // Reassigned every frame, so a changed stopDistance takes effect at once.
        NavComponent.stoppingDistance = stopDistance;
        // The two tests cover every distance, and a distance exactly equal to stopDistance counts
        // as attacking.
        if (curDistance <= stopDistance)
        {
            isChasing = false;
            isAttacking = true;
        }
        if (curDistance > stopDistance)
        {
            isChasing = true;
            isAttacking = false;
        }
        if (isChasing)
        {
            NavComponent.SetDestination(target.position);
            NavComponent.Resume();
            thisObject.animation.CrossFade(moveAnimName);
        }
        if (!isChasing)
        {
            NavComponent.Stop();
            if (!isAttacking)
                thisObject.animation.CrossFade(idleAnimName);
        }
        if (isAttacking && !attackwaiting)
        {
            // IsAttacking starts an attack and waitFunction sends StopAttacking timeToAttack
            // seconds later; the next attack starts after that.
            BroadcastMessage("IsAttacking");
            thisObject.animation.CrossFade(attackAnimName);
            StartCoroutine(waitFunction());
        }
    }

    public virtual IEnumerator waitFunction()
    {
        // Set before the wait so that Update starts no other attack while this one runs; it is
        // cleared only after StopAttacking is sent.
        attackwaiting = true;
        yield return new WaitForSeconds(timeToAttack);
        BroadcastMessage("StopAttacking");
        attackwaiting = false;
    }
}
