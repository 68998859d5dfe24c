/// <summary>
/// Drives a touch-operated pistol. Each frame it casts a ray from the camera through the screen
/// centre to choose the crosshair texture, and it fires when a new touch lands on the shoot
/// GUITexture. A shot plays the shot animation and sound, calls ShootFunction to damage whatever
/// zombie object the centre ray hits, and takes one from colpicaricatore. reload moves up to 8 at a
/// time from munizioni into colpicaricatore, Ammobonus adds to munizioni, and OnGUI draws both
/// counters and the shootim-dependent crosshair.
/// </summary>
[System.Serializable]
public class sparoraycast : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture shoot;
    public UnityEngine.Camera camera1;
    public UnityEngine.Texture crosshairs;
    /// <summary>
    /// Set true when the aim ray hits something whose root is not tagged Enemy, false when it is;
    /// left unchanged on frames where nothing is hit within 200 units.
    /// </summary>
    public bool shootim = false;
    public UnityEngine.Texture crosshairsshoot;
    public UnityEngine.AudioClip pistolsound;
    public UnityEngine.AudioClip pistolSoundReload;
    public UnityEngine.RaycastHit hit;
    public UnityEngine.RaycastHit hit3;
    public bool sparo = true;
    public int colpisparati = 0;
    public int colpicaricatore = 8;
    public int munizioni = 48;
    /// <summary>
    /// Minimum seconds between shots: with 0.2 and a shot at 0.9, a tap at 1.0 is ignored and one
    /// at 1.15 fires.
    /// </summary>
    public float fireRate = 0.2f;
    private float lastShot = 0f;
    public UnityEngine.GUIStyle HUDStile = new UnityEngine.GUIStyle();

    public virtual void Awake()
    {
        // Requires a scene object named "shoot" carrying a GUITexture; Update tests each touch
        // against that texture's screen area.
        this.shoot = UnityEngine.GameObject.Find("shoot").guiTexture;
    }

    public virtual void Start()
    {
        this.animation.Play("Gun1_Select");
    }

    public virtual void Update()
    {
        UnityEngine.Ray ray = this.camera1.ScreenPointToRay(new UnityEngine.Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0f));
        UnityEngine.Debug.DrawRay(ray.origin, (ray.direction * 200f), UnityEngine.Color.yellow);
        if (UnityEngine.Physics.Raycast(ray, out this.hit3, 200f))
        {
            UnityEngine.Debug.Log(hit3.collider.gameObject.name.ToString());
            if (hit3.collider.gameObject.transform.root.tag.ToString() != "Enemy")
            {
                this.shootim = true;
            }
            else
            {
                this.shootim = false;
            }
        }

        foreach (UnityEngine.Touch t in UnityEngine.Input.touches)
        {
            if (t.phase == UnityEngine.TouchPhase.Began)
            {
                if (this.shoot.HitTest(t.position))
                {
                    if (this.munizioni >= 1 || this.colpicaricatore > 0)
                    {
                        // Several touches that begin in the same frame fire at most once, because
                        // lastShot is set to the current Time.time after the first shot.
                        if (UnityEngine.Time.time > this.fireRate + this.lastShot)
                        {
                            // Taps are ignored while the reload animation runs, so a shot cannot
                            // cut off reload's CrossFade.
                            if (!this.animation.IsPlaying("Gun1_Reload"))
                            {
                                // Rewinding restarts a shot animation that is still playing, so
                                // each shot shows from its first frame.
                                if (this.animation.IsPlaying("Gun1_Shot"))
                                {
                                    this.animation.Rewind("Gun1_Shot");
                                }

                                this.animation.Play("Gun1_Shot");
                                this.audio.PlayOneShot(this.pistolsound, 1f);
                                this.ShootFunction();
                                // The count drops after ShootFunction has run, and reaching zero
                                // calls reload in the same frame as the last shot.
                                this.colpicaricatore--;
                                if (this.colpicaricatore == 0)
                                {
                                    this.reload();
                                }

                                this.lastShot = UnityEngine.Time.time;
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void reload()
    {
        this.animation.CrossFade("Gun1_Reload");
        this.audio.PlayOneShot(this.pistolSoundReload, 1f);
        // With munizioni 48 it becomes 40 and 8 are loaded; with 5, all 5 are loaded and 0 remain;
        // with 0, neither branch runs and colpicaricatore keeps its value.
        if ((this.munizioni >= 8))
        {
            this.munizioni -= 8;
            this.colpicaricatore = 8;
        }

        else if (((this.munizioni < 8) 
                    && (this.munizioni > 0)))
        {
            this.colpicaricatore = this.munizioni;
            this.munizioni = 0;
        }
    }

    public virtual void OnGUI()
    {
        // A 100x20 label in the top-right corner showing loaded over reserve, for example
        // P22:8/48.
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 100, 0f, 100f, 20f), "P22:" + this.colpicaricatore.ToString() + "/" + this.munizioni.ToString(), this.HUDStile);
        // The top-left corner of the 5x5 texture sits at the screen centre; crosshairs shows while
        // shootim is true, crosshairsshoot otherwise.
        if ((this.shootim == true))
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 5f, 5f), this.crosshairs);
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 5f, 5f), this.crosshairsshoot);
        }
    }

    public virtual void Ammobonus()
    {
        // With both counters at zero, the 20 go straight through reload, leaving 8 loaded and 12
        // in reserve; otherwise the 20 are added to the reserve.
        if (((this.munizioni == 0) 
                    && (this.colpicaricatore == 0)))
        {
            this.munizioni = 20;
            this.reload();
        }
        else
        {
            this.munizioni += 20;
        }
    }

    public virtual void ShootFunction()
    {
        UnityEngine.Ray ray = this.camera1.ScreenPointToRay(new UnityEngine.Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0f));
        UnityEngine.Debug.DrawRay(ray.origin, (ray.direction * 200f), UnityEngine.Color.yellow);
        // Repeats Update's aim raycast so that shootim reflects the target at the moment of the
        // shot.
        if (UnityEngine.Physics.Raycast(ray, out this.hit3, 200f))
        {
            UnityEngine.Debug.Log(hit3.collider.gameObject.name.ToString());
            if (hit3.collider.gameObject.transform.root.tag.ToString() != "Enemy")
            {
                this.shootim = true;
            }
            else
            {
                this.shootim = false;
            }
        }

        // A second cast of the same 200-unit ray. The hit collider's own name selects the body
        // case, and for a collider named "Bip01 Head" the root's name selects the head case. Each
        // matching object is expected to carry the named component.
        if (UnityEngine.Physics.Raycast(ray, out this.hit, 200f))
        {
            UnityEngine.Debug.Log(hit.collider.gameObject.transform.root.name.ToString());
            if (hit.collider.gameObject.name.ToString() == "Zombie"
                        || hit.collider.gameObject.name.ToString() == "Zombie(Clone)")
            {
                zombiefinal zf1 = (zombiefinal)hit.collider.gameObject.GetComponent(typeof(zombiefinal));
                // Damage runs as a coroutine owned by this component, so it stops if this object
                // is disabled or destroyed.
                base.StartCoroutine(zf1.damagepistol());
            }

            if (hit.collider.gameObject.name.ToString() == "Zombie2")
            {
                zombiefinal2 zf2 = (zombiefinal2)hit.collider.gameObject.GetComponent(typeof(zombiefinal2));
                // For zombiefinal2, damagepistol is called directly and not started as a
                // coroutine.
                zf2.damagepistol();
            }

            if (hit.collider.gameObject.name.ToString() == "Bip01 Head")
            {
                if (hit.collider.gameObject.transform.root.name.ToString() == "Zombie(Clone)"
                            || hit.collider.gameObject.transform.root.name.ToString() == "Zombie")
                {
                    // Head hits take the component from the root of the hierarchy, not from the
                    // head collider.
                    zombiefinal zf1head = (zombiefinal)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal));
                    base.StartCoroutine(zf1head.PistolHeadDamage());
                }
            }

            if (hit.collider.gameObject.name.ToString() == "Zombie3(Clone)"
                        || hit.collider.gameObject.name.ToString() == "Zombie3")
            {
                zombiefinal3 zf3 = (zombiefinal3)hit.collider.gameObject.GetComponent(typeof(zombiefinal3));
                base.StartCoroutine(zf3.damagepistol());
            }

            if (hit.collider.gameObject.name.ToString() == "Bip01 Head"
                        && (hit.collider.gameObject.transform.root.name.ToString() == "Zombie3(Clone)"
                        || hit.collider.gameObject.transform.root.name.ToString() == "Zombie3"))
            {
                zombiefinal3 zf3head = (zombiefinal3)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal3));
                base.StartCoroutine(zf3head.PistolHeadDamage());
            }

            if (hit.collider.gameObject.name.ToString() == "Zombie4"
                        || hit.collider.gameObject.name.ToString() == "Zombie4(Clone)")
            {
                zombiefinal4 zf4 = (zombiefinal4)hit.collider.gameObject.GetComponent(typeof(zombiefinal4));
                base.StartCoroutine(zf4.damagepistol());
            }

            if (hit.collider.gameObject.name.ToString() == "Bip01 Head"
                        && (hit.collider.gameObject.transform.root.name.ToString() == "Zombie4(Clone)"
                        || hit.collider.gameObject.transform.root.name.ToString() == "Zombie4"))
            {
                zombiefinal4 zf4head = (zombiefinal4)hit.collider.gameObject.transform.root.GetComponent(typeof(zombiefinal4));
                base.StartCoroutine(zf4head.PistolHeadDamage());
            }
        }
    }
}
