/*
 * Bobs the object's local y around midpoint with a sine wave while the touch joystick is pushed.
 * timer advances by bobbingSpeed on each moving frame and wraps at 2π. Releasing the stick resets
 * timer and snaps y back to midpoint.
 */
using UnityEngine;

[System.Serializable]  

public class GunBob : MonoBehaviour {

    public Joystick moveTouchPad;

    private float timer = 0.0f;
   
    public float bobbingSpeed = 0.15f;
    
    public float bobbingAmount = 0.015f;
    
    public float midpoint = 2.0f;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		float waveslice = 0;
		
		float horizontal  = moveTouchPad.position.x;
        float vertical = moveTouchPad.position.y;


        if (Mathf.Abs (horizontal) == 0 && Mathf.Abs (vertical) == 0) {
            timer = 0.0f;
        } else {
         
            // The sine is sampled before timer advances, so the first moving frame gives sin(0) =
            // 0 and y stays at midpoint.
            waveslice = Mathf.Sin (timer);
            timer += bobbingSpeed;

        	if (timer > Mathf.PI * 2) {
                timer -= (Mathf.PI * 2);
            } 

        }   
        	
       
        // An exact zero sine takes the idle branch, which gives the same result as a zero offset.
        if (waveslice != 0) {
            float translateChange = waveslice * bobbingAmount;

            float totalAxes = Mathf.Abs (horizontal) + Mathf.Abs (vertical);

            // Example: stick at (0.6, 0.8) sums to 1.4 and clamps to 1, giving the full 0.015 bob;
            // at (0.3, 0) the bob is 30% of that.
            totalAxes = Mathf.Clamp (totalAxes, 0.0f, 1.0f);

            translateChange = totalAxes * translateChange;

            float newY = midpoint + translateChange;
          
            var node = transform.localPosition;
            node.y = newY;
            transform.localPosition = node;
        }
        else
        {
            var node = transform.localPosition;
            node.y = midpoint;
            transform.localPosition = node;
            
        }		
	}
}
