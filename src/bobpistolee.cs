/*
 * Keeps a held object beside the camera and turns it to follow a touch joystick, easing both
 * rotation angles with SmoothDamp.
 */
using System;
using UnityEngine;

[Serializable]
public class bobpistolee : MonoBehaviour {
	
	public GameObject cameraObject;
	
	[HideInInspector]
	public float targetXRotation;//1
	[HideInInspector]
	public float targetYRotation;//2
	[HideInInspector]
	public float targetXRotationV;//3
	[HideInInspector]
	public float targetYRotationV;//4
	
	public float rotateSpeed = 0.3f;//5//lower is faster
	
	public float holdHeight = -0.5f;//6
	public float holdSide = 0.5f;//7
	
	public Joystick moveTouchPad;
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The position uses the previous frame's yaw, because targetYRotation is updated after
		// this line. The offset is holdSide sideways and holdHeight vertically, turned about the
		// vertical axis.
		transform.position = cameraObject.transform.position + Quaternion.Euler(0,targetYRotation,0) * new Vector3(holdSide,holdHeight,0);
		targetXRotation = Mathf.SmoothDamp(targetXRotation, moveTouchPad.position.x * 1, ref targetXRotationV, rotateSpeed);
        targetYRotation = Mathf.SmoothDamp(targetYRotation, moveTouchPad.position.y * 1, ref targetYRotationV, rotateSpeed);
       
        transform.rotation = Quaternion.Euler(targetXRotation,targetYRotation,0);
	}
}
