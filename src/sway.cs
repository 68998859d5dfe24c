/// <summary>
/// Moves and tilts this object around its starting local pose in response to the moveTouchPad
/// joystick, easing toward the target each frame.
/// </summary>
[System.Serializable]
public class sway : UnityEngine.MonoBehaviour
{
    public float amount = 0.02f;
    public float maxAmount = 0.03f;
    public float Smooth = 3;
    public int SmoothRotation = 2;
    public int tiltAngle = 25;
    public Joystick moveTouchPad;
    private UnityEngine.Vector3 def;

    public virtual void Start()
    {
        // The rest position is captured once, and Update applies each offset to it instead of
        // adding up offsets.
        this.def = this.transform.localPosition;
    }

    public virtual void Update()
    {
        // make the weapon move
        float factorX = (-this.moveTouchPad.position.x * this.amount);
        // With amount 0.02, a joystick position of 1 gives -0.02, which is below maxAmount 0.03,
        // so the clamp only acts beyond 1.5.
        float factorY = (-this.moveTouchPad.position.y * this.amount);
        // clamping of movement
        if ((factorX > this.maxAmount))
        {
            factorX = this.maxAmount;
        }

        if ((factorX < -this.maxAmount))
        {
            factorX = -this.maxAmount;
        }

        if ((factorY > this.maxAmount))
        {
            factorY = this.maxAmount;
        }

        if ((factorY < -this.maxAmount))
        {
            factorY = -this.maxAmount;
        }

        UnityEngine.Vector3 final = new UnityEngine.Vector3((this.def.x + factorX), (this.def.y + factorY), this.def.z);
        // Each frame covers a deltaTime*Smooth fraction of the remaining gap, about 5 percent at
        // 60 frames per second.
        this.transform.localPosition = UnityEngine.Vector3.Lerp(this.transform.localPosition, final, (UnityEngine.Time.deltaTime * this.Smooth));
        // Tilt uses the unclamped joystick position at 25 degrees per unit and eases with
        // SmoothRotation in the same way.
        float tiltAroundZ = (this.moveTouchPad.position.x * this.tiltAngle);
        float tiltAroundX = (this.moveTouchPad.position.y * this.tiltAngle);
        UnityEngine.Quaternion target = UnityEngine.Quaternion.Euler(tiltAroundX, 0f, tiltAroundZ);
        this.transform.localRotation = UnityEngine.Quaternion.Slerp(this.transform.localRotation, target, (UnityEngine.Time.deltaTime * this.SmoothRotation));
    }
}
