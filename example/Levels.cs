// The host's part: the game's levels built in code with the project's own scripts, as the scripts
// expect to find them. Blank placeholders stand for the art (textures, clips, sounds).
using System.Linq;
using UnityEngine;

public static class Levels
{
    public static GameObject Button(string name, Rect screenRect)
    {
        var button = new GameObject(name);
        button.AddComponent<GUITexture>().pixelInset = screenRect;
        return button;
    }

    public static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    public static Animation Clips(GameObject owner, params string[] namesAndLengths)
    {
        var animation = owner.GetComponent<Animation>() ?? owner.AddComponent<Animation>();
        for (int i = 0; i < namesAndLengths.Length; i += 2)
            animation[namesAndLengths[i]].length = float.Parse(namesAndLengths[i + 1], System.Globalization.CultureInfo.InvariantCulture);
        return animation;
    }

    public static T Blank<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    // A zombie prefab (kept inactive) with zombiefinal: body collider, "Bip01 Head" child collider,
    // agent, clips, two sounds and a blood emitter.
    public static zombiefinal Zombie(string name)
    {
        var body = new GameObject(name) { tag = "Enemy" };
        body.AddComponent<Collider>().radius = 0.6f;
        body.AddComponent<NavMeshAgent>();
        body.AddComponent<ParticleEmitter>();
        Clips(body, "getHit02", "0.8", "getHit01", "0.7", "death", "2");
        var zombie = body.AddComponent<zombiefinal>();
        zombie.audioarray = new[] { Blank<AudioClip>("moan1"), Blank<AudioClip>("moan2") };
        zombie.stopDistance = 2;
        zombie.damageAnimName = "getHit01";
        zombie.deathAnimName = "death";
        var head = Child("Bip01 Head", body, new Vector3(0, 1.6f, 0));
        head.AddComponent<Collider>().radius = 0.3f;
        zombie.headcollider = head.transform;
        body.active = false;
        return zombie;
    }

    // The play level "city": the player "Capsule" with its view, camera and pistol, the touch buttons,
    // the money, the spawn points, the wave banner, the ads and a zombie prefab for the spawner.
    public class City
    {
        public readonly GameObject player, view, camera, shoot, aim;
        public readonly Joystick move;
        public readonly sparoraycast pistol;
        public readonly SpawnerV1002 spawner;
        public readonly applicadamage life;
        public readonly moneySCR money;
        public readonly TextMesh banner;
        public readonly zombiefinal zombie;

        public City()
        {
            Application.loadedLevelName = "city";
            shoot = Button("shoot", new Rect(680, 40, 100, 100));
            aim = Button("aim", new Rect(560, 40, 100, 100));
            move = Button("move", new Rect(20, 20, 160, 160)).AddComponent<Joystick>();
            money = new GameObject("money").AddComponent<moneySCR>();
            var ads = new GameObject("ads").AddComponent<AdsStandIn>();
            var wave = new GameObject("TextWave");
            banner = wave.AddComponent<TextMesh>();
            Clips(wave, "wave", "2").clip = Blank<AnimationClip>("wave");
            zombie = Zombie("Zombie");

            player = new GameObject("Capsule") { tag = "Player" };
            player.AddComponent<Collider>();
            player.AddComponent<AudioSource>().clip = Blank<AudioClip>("hurt");
            spawner = player.AddComponent<SpawnerV1002>();
            spawner.spawn = new[] { new Vector3(15, 0, 0), new Vector3(-12, 0, 9), new Vector3(0, 0, -15) }
                .Select(p => Child("spawn", player, p).transform).ToArray();
            spawner.enemies = new[] { zombie.transform };
            spawner.TextWave = wave.transform;
            life = player.AddComponent<applicadamage>();
            life.gameObjectads = ads.transform;

            view = Child("view", player, Vector3.zero);
            Clips(view, "death", "1.5");
            view.AddComponent<headbobber>().moveTouchPad = move;
            life.playanimdeath = view.transform;
            camera = Child("Main Camera", view, Vector3.zero);
            camera.AddComponent<Camera>();

            var gun = Child("pistol", camera, new Vector3(0.06f, -0.1f, 0.2f));
            Clips(gun, "Gun1_Select", "0.5", "Gun1_Shot", "0.15", "Gun1_Reload", "1.5");
            gun.AddComponent<AudioSource>();
            pistol = gun.AddComponent<sparoraycast>();
            pistol.camera1 = camera.GetComponent<Camera>();
            pistol.pistolsound = Blank<AudioClip>("pistol");
            pistol.pistolSoundReload = Blank<AudioClip>("pistol reload");
            pistol.crosshairs = Blank<Texture>("crosshair");
            pistol.crosshairsshoot = Blank<Texture>("crosshair on enemy");
        }
    }

    // The level "start": the nick registration window over a menu that it hides until a nick is saved.
    public class Start
    {
        public readonly GameObject menu;
        public readonly NewBehaviourScript register;

        public Start()
        {
            Application.loadedLevelName = "start";
            menu = new GameObject("menu");
            register = new GameObject("register").AddComponent<NewBehaviourScript>();
            register.menu = menu;
        }
    }
}
