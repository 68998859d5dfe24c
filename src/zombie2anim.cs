/*
 * Picks this zombie's animation each frame from the distance published by the zombie2 component on
 * the same object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class zombie2anim : MonoBehaviour
{
    public object DistanceObject;
    public float DistanceValue;
    public int shooted;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        DistanceObject = ((zombie2)GetComponent(typeof(zombie2))).distanza;
        DistanceValue = RuntimeServices.UnboxSingle(DistanceObject);
        Debug.Log(DistanceValue);
        // At exactly 2 both tests pass, so walk2zombie, played last, wins.
        if (DistanceValue <= 2)
            animation.Play("fury2zombie");
        if (DistanceValue >= 2)
            animation.Play("walk2zombie");
    }

    public virtual void playhit()
    {
        shooted = 1;
    }
}
