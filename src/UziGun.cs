/*
 * Fires a touch-driven weapon from the screen center: a touch that begins on the shoot texture,
 * with ammo left, past the fire-rate delay and outside the reload animation, plays the shot
 * animation and sound and casts a ray that damages the object it names. Every 30 shots start the
 * reload animation, and OnGUI draws the clip and total counts with a crosshair.
 */
using System;
using UnityEngine;
[Serializable]
public class UziGun : MonoBehaviour
{
    public GUITexture shoot;
    public Camera camera1;
    public Texture crosshairs;
    public Texture bulletHole;
    public AudioClip UZISound;
    public AudioClip uziSoundReload;
    public RaycastHit hit;
    public bool sparo = true;
    /// <summary>
    /// Shots fired in the current 30-round clip, reset to 0 on the 30th.
    /// </summary>
    public int colpisparati;
    public int munizioni = 200;
    public float fireRate = 0.1f;
    private float lastShot;
    public GUIStyle HUDStile = new GUIStyle();
    public bool shootim;
    public Texture crosshairsshoot;

    public virtual void Awake()
    {
        shoot = GameObject.Find("shoot").guiTexture;
    }

    public virtual void Start()
    {
        animation.Play("Gun5_Select");
    }

    public virtual void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            // lastShot is set inside this loop, so a second touch in the same frame fails the rate
            // test; with lastShot 2.0 and fireRate 0.1 the next shot waits until Time.time passes
            // 2.1.
            if (touch.phase == TouchPhase.Began && shoot.HitTest(touch.position) && munizioni >= 1 && Time.time > fireRate + lastShot && !animation.IsPlaying("Gun5_Reload"))
            {
                if (animation.IsPlaying("Gun5_Shot"))
                    animation.Rewind("Gun5_Shot");
                animation.Play("Gun5_Shot");
                audio.PlayOneShot(UZISound, 1.0f);
                ShootFunction();
                colpisparati++;
                if (colpisparati == 30)
                {
                    animation.CrossFade("Gun5_Reload");
                    colpisparati = 0;
                }
                munizioni--;
                lastShot = Time.time;
            }
        }
    }

    public virtual void OnGUI()
    {
        // After 12 shots from 200 rounds this reads UZI:18/188.
        GUI.Label(new Rect(0.0f, Screen.height - 125, 100.0f, 100.0f), "UZI:" + (30 - colpisparati) + "/" + munizioni, HUDStile);
        if (shootim)
            GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 5.0f, 5.0f), crosshairs);
        else
            GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height / 2, 5.0f, 5.0f), crosshairsshoot);
    }

    public virtual void ShootFunction()
    {
        Ray ray = camera1.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
        if (Physics.Raycast(ray, out hit))
        {
            // Targets are chosen by GameObject name; any other name takes no damage.
            if (hit.collider.gameObject.name.ToString() == "Zombie")
            {
                zombiefinal zombie = (zombiefinal)hit.collider.gameObject.GetComponent(typeof(zombiefinal));
                StartCoroutine(zombie.damagepistol());
            }
            if (hit.collider.gameObject.name.ToString() == "Zombie2")
            {
                zombiefinal2 zombie2 = (zombiefinal2)hit.collider.gameObject.GetComponent(typeof(zombiefinal2));
                zombie2.damagepistol();
            }
            // A head collider counts only under a root named Zombie, and that root's component
            // takes the damage.
            if (hit.collider.gameObject.name.ToString() == "E1head" && hit.collider.gameObject.transform.root.name.ToString() == "Zombie")
            {
                healtzombierayenemy1 zombiehead = (healtzombierayenemy1)hit.collider.gameObject.transform.root.GetComponent(typeof(healtzombierayenemy1));
                zombiehead.PistolHeadDamage();
            }
        }
    }
}
