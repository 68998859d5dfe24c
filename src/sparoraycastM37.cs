/// <summary>
/// A simpler touch weapon. Each touch that ends over the shoot GUITexture plays the fire animation
/// and the audio, calls ShootFunction for a centre raycast, and spends one munizioni. It has no
/// fire-rate limit, no magazine and no reload.
/// </summary>
[System.Serializable]
public class sparoraycastM37 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture shoot;
    public UnityEngine.Camera camera1;
    public UnityEngine.Texture crosshairs;
    public UnityEngine.RaycastHit hit;
    public bool sparo = true;
    public int munizioni = 120;

    public virtual void Awake()
    {
        // Same lookup as the pistol: it needs a scene object named "shoot" that carries a
        // GUITexture.
        this.shoot = UnityEngine.GameObject.Find("shoot").guiTexture;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        foreach (UnityEngine.Touch t in UnityEngine.Input.touches)
        {
            // Because it fires on release, a held finger shoots once, when it lifts.
            if (t.phase == UnityEngine.TouchPhase.Ended)
            {
                if (this.shoot.HitTest(t.position))
                {
                    if (this.munizioni >= 1)
                    {
                        this.animation.Play("fire");
                        this.audio.Play();
                        this.ShootFunction();
                        this.munizioni--;
                    }
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        // A 25x25 crosshair centred on the screen centre, where the shots go.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 12.5f, UnityEngine.Screen.height / 2 - 12.5f, 25f, 25f), this.crosshairs);
    }

    public virtual void ShootFunction()
    {
        // Viewport point (0.5, 0.5) is the centre of the camera, and this raycast has no distance
        // limit.
        UnityEngine.Ray ray = this.camera1.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0f));
        if (UnityEngine.Physics.Raycast(ray, out this.hit))
        {
            // The name comparison is case-sensitive, so "Zombie" and "zombie" select two different
            // health components.
            if (hit.collider.gameObject.name.ToString() == "Zombie")
            {
                healtzombierayenemy1 h = (healtzombierayenemy1)hit.collider.gameObject.GetComponent(typeof(healtzombierayenemy1));
                h.damagepistol();
            }

            if (hit.collider.gameObject.name.ToString() == "zombie")
            {
                healtzombieray h2 = (healtzombieray)hit.collider.gameObject.GetComponent(typeof(healtzombieray));
                h2.damagepistol();
            }
        }
    }
}
