using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, plays the host's part, and fails if a script threw on its way.
public abstract class Play : IDisposable
{
    protected Play() { Host.Reset(); }

    public void Dispose() { Assert.Empty(Host.exceptions); }

    protected static void Wait(float seconds) { Host.Frames((int)Math.Ceiling(seconds / Host.step)); }

    // A touch of that phase at the centre of a GUITexture, for one frame.
    protected static void Touch(GameObject button, TouchPhase phase)
    {
        Vector2 centre = button.guiTexture.pixelInset.center;
        Host.touches.Add(new Touch(phase, centre.x, centre.y));
        Host.Frame();
    }

    protected static string Shown(string start) { return Host.screen.Select(s => s.text).FirstOrDefault(t => t != null && t.StartsWith(start)); }

    // The pistol put away and the gun script T held under the city's camera.
    protected static T Gun<T>(Levels.City city, params string[] clips) where T : MonoBehaviour
    {
        city.pistol.gameObject.active = false;
        var gun = Levels.Child(typeof(T).Name, city.camera, Vector3.zero);
        gun.AddComponent<AudioSource>();
        Levels.Clips(gun, clips);
        var script = gun.AddComponent<T>();
        typeof(T).GetField("camera1").SetValue(script, city.camera.GetComponent<Camera>());
        return script;
    }

    // An enemy with the script T at position: body collider, "Bip01 Head" child collider, agent, clips,
    // emitter and the parts its script asks for.
    protected static T Enemy<T>(string name, Vector3 position) where T : MonoBehaviour
    {
        var body = new GameObject(name) { tag = "Enemy" };
        body.transform.position = position;
        body.AddComponent<Collider>().radius = 0.6f;
        body.AddComponent<NavMeshAgent>();
        body.AddComponent<ParticleEmitter>();
        body.AddComponent<Animation>();
        body.AddComponent<AudioSource>();
        var head = Levels.Child("Bip01 Head", body, new Vector3(0, 1.6f, 0));
        head.AddComponent<Collider>().radius = 0.3f;
        head.AddComponent<ParticleEmitter>();
        var script = body.AddComponent<T>();
        Set(script, "headcollider", head.transform);
        Set(script, "vomit", head.transform);
        Set(script, "stopDistance", 2);
        Set(script, "damageAnimName", "hit");
        Set(script, "deathAnimName", "death");
        Set(script, "audioarray", new[] { new AudioClip(), new AudioClip() });
        Set(script, "meleearray", Enumerable.Range(0, 4).Select(i => Levels.Child("melee", body, Vector3.zero).transform).ToArray());
        return script;
    }

    // Sets a script's field, as the engine's inspector would, where the script has it.
    protected static void Set(object script, string field, object value)
    {
        var f = script.GetType().GetField(field);
        if (f != null) f.SetValue(script, f.FieldType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, f.FieldType));
    }

    protected static void Shoot(Levels.City city, Transform target, TouchPhase phase = TouchPhase.Began)
    {
        city.camera.transform.LookAt(target);
        Touch(city.shoot, phase);
    }
}

// Tests in the city level, with its spawner off.
public abstract class InTheCity : Play
{
    protected readonly Levels.City city;

    protected InTheCity()
    {
        city = new Levels.City();
        city.spawner.enabled = false;
    }
}
