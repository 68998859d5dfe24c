/*
 * Toggles a gun between hip and aimed poses when a touch ends on the aim button. It also bobs this
 * object up and down while the moveTouchPad joystick is off centre. aimf and aimt snap
 * GunTransform to fixed offsets and set the bobbing speed, amount and midpoint that Update reads.
 * The bob is a sine of a per-frame timer, scaled by how far the stick is pushed.
 */
using UnityEngine;
[System.Serializable]
public class aim : MonoBehaviour {
	public GUITexture AimTexture;
	public Transform GunTransform;
	public bool aimpos;
    private float timer = 0.0f;
	public float bobbingSpeed = 0.12f;
	public float bobbingAmount = 0.005f;
	public float midpoint = -0.06187785f;
	public Joystick moveTouchPad;
	
	//***************************************AWAKE***************************************
	public virtual  void Awake (){
		AimTexture = GameObject.Find("aim").guiTexture;
	}
	
	//***************************************START***************************************
	public virtual  void Start (){
		// Vector3.Lerp clamps t to 1, so t 100 places the gun at the target at once; aimf and aimt
		// work the same way.
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.03938293f,-0.06187785f,0.01793671f),100);
	}
	
	
	public virtual  void Update (){
		foreach(Touch touch in Input.touches){
			if(touch.phase==TouchPhase.Ended && AimTexture.HitTest(touch.position)){
				if (aimpos==false){
					aimf();
					aimpos=true;
				}else{
					aimt();
					aimpos=false;
				}
			}
		}
		 
        float waveslice = 0;
        var horizontal = moveTouchPad.position.x;
        var vertical = moveTouchPad.position.y;
		// A centred stick resets the timer, so the next step starts from sin(0) = 0 and the object
		// rests at midpoint.
		if (Mathf.Abs(horizontal) == 0 && Mathf.Abs(vertical) == 0) {
            timer = 0.0f;
        }
        else {
            waveslice = Mathf.Sin(timer);
            // The timer advances per frame, not per second; at 0.12 a full 2π cycle takes about 52
            // frames.
            timer = timer + bobbingSpeed;
            if (timer > Mathf.PI * 2) {
                timer = timer - (Mathf.PI * 2);
            }
        }
        if (waveslice != 0) {
            var translateChange = waveslice * bobbingAmount;
            var totalAxes = Mathf.Abs(horizontal) + Mathf.Abs(vertical);
            totalAxes = Mathf.Clamp(totalAxes, 0.0f, 1.0f);
            // Example: timer π/2, bobbingAmount 0.005 and stick (0.3, 0.4) give totalAxes 0.7 and
            // a lift of 0.0035 above midpoint.
            translateChange = totalAxes * translateChange;
            Vector3 bobPosition = transform.localPosition;
            bobPosition.y = midpoint + translateChange;
            transform.localPosition = bobPosition;
        }
        else {
            Vector3 restPosition = transform.localPosition;
            restPosition.y = midpoint;
            transform.localPosition = restPosition;
        }
	}
	
	
	public virtual  void aimf (){
		
		bobbingSpeed = 0.08f;
		bobbingAmount = 0.003f;
		midpoint = -0.05513847f;
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.08926392f,midpoint,-0.009780884f),100);
	}
		
		public virtual  void aimt (){
		bobbingSpeed = 0.12f;
		bobbingAmount = 0.005f;
		midpoint = -0.06187785f;
		GunTransform.localPosition=Vector3.Lerp(GunTransform.localPosition,new Vector3(-0.03938293f,midpoint,0.01793671f),100);
	}
}
