using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class zombie2 : MonoBehaviour
{
    public Transform target;
    public bool isChasing = true;
    public bool isAttacking;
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
    /// <summary>
    /// This zombie's distance to its target, a boxed float that its zombie2anim reads.
    /// </summary>
    [NonSerialized]
    public object distanza;

    public virtual void Awake()
    {
        thisObject = transform;
    }

    public virtual void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
        NavComponent = (NavMeshAgent)thisObject.transform.GetComponent(typeof(NavMeshAgent));
        // Speed follows the same rule as in zombie, but no animation is chosen here because
        // zombie2anim plays them from this zombie's distance.
        if (isRunner)
            curSpeed = UnityEngine.Random.Range(minSpeedRun, maxSpeedRun);
        if (!isRunner)
            curSpeed = UnityEngine.Random.Range(minSpeedWalk, maxSpeedWalk);
        NavComponent.speed = curSpeed;
    }

    public virtual void Update()
    {
        float curDistance = Vector3.Distance(target.position, thisObject.position);
        NavComponent.stoppingDistance = stopDistance;
        // The distance is published every frame before the chase and attack checks.
        distanza = curDistance;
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
        }
        if (!isChasing)
        {
            NavComponent.Stop();
        }
        if (isAttacking && !attackwaiting)
        {
            // IsAttacking starts an attack and waitFunction sends StopAttacking timeToAttack
            // seconds later; the next attack starts after that.
            BroadcastMessage("IsAttacking");
            StartCoroutine(waitFunction());
        }
    }

    public virtual IEnumerator waitFunction()
    {
        attackwaiting = true;
        yield return new WaitForSeconds(timeToAttack);
        BroadcastMessage("StopAttacking");
        attackwaiting = false;
    }
}
