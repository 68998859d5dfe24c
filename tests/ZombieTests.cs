/*
 * Checks the enemy scripts, either in the city level or on bare objects. The wave zombies chase,
 * hurt the player through applicadamage.vitaplayer, take shots and pay money; the older scripts
 * chase by distance and attack in range. Heard sits on enemy objects and counts the messages they
 * send, so attack timing can be checked by counts. Older builds a minimal enemy with looping clips
 * and sets its fields by name through Set, so one helper fits several script types.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Records the messages that the older enemies and the small scripts send to it.
public class Heard : MonoBehaviour
{
    public float total;
    public int attacks, stops;
    void TakeDamage(float damage) { total += damage; }
    void IsAttacking() { attacks++; }
    void StopAttacking() { stops++; }
}

// The zombies of the waves, and the older enemy scripts.
public class ZombieTests : Play
{
    [Fact]
    public void ZombieChasesAttacksOncePerFireRatePaysForHitsAndDies()
    {
        var city = new Levels.City();
        // With the spawner off, only the zombie placed here acts.
        city.spawner.enabled = false;
        var zombie = Object.Instantiate(city.zombie, new Vector3(12, 0, 0), Quaternion.identity);
        Host.Frame();
        // Frames run until the first hit, at most 500.
        for (int i = 0; i < 500 && applicadamage.vitaplayer == 100; i++) Host.Frame();
        // The first hit takes 5, and the zombie is expected to stop with x between 2 and 3.
        Assert.Equal(95, applicadamage.vitaplayer);
        Assert.InRange(zombie.transform.position.x, 2f, 3f);
        // No second hit comes within 1.2 seconds, and one does by 1.4 seconds.
        Wait(1.2f);
        Assert.Equal(95, applicadamage.vitaplayer);
        Wait(0.2f);
        Assert.Equal(90, applicadamage.vitaplayer);
        for (int shot = 0; shot < 4; shot++)
        {
            Shoot(city, zombie.transform);
            Wait(0.3f);
        }
        Wait(1f);
        // Four hits at 10 each plus 50 for the kill give 90.
        Assert.Equal(4 * 10 + 50, city.money.money);
        Assert.Equal(1, city.spawner.enemykilled);
        Assert.True(zombie.animation.IsPlaying("death"));
        // Two seconds after the death clip starts, the zombie is expected to be gone.
        Wait(2f);
        Assert.False(zombie);
    }

    [Fact]
    public void OtherZombiesHurtThePlayerTheirOwnWayAndTheFourthMayLeaveAKit()
    {
        var city = new Levels.City();
        city.spawner.enabled = false;
        var vomiter = Enemy<zombiefinal2>("Zombie2", new Vector3(2, 0, 0));
        Enemy<zombiefinal3>("Zombie3", new Vector3(0, 0, 2));
        var fourth = Enemy<zombiefinal4>("Zombie4", new Vector3(-2, 0, 0));
        vomiter.timeToAttack = 1;
        var heard = vomiter.gameObject.AddComponent<Heard>();
        var runner = Enemy<zombiefinal2>("Runner", new Vector3(0, 0, -100));
        runner.isRunner = true;
        // From z -100 at speed 9, the runner is expected to reach between -92 and -90 within a
        // second.
        runner.minSpeedRun = runner.maxSpeedRun = 9;
        fourth.medikit = Levels.Child("medikit", city.zombie.gameObject, Vector3.zero).transform;
        fourth.ammokit = Levels.Child("ammokit", city.zombie.gameObject, Vector3.zero).transform;
        Wait(1f);
        // Within a second the three nearby zombies take 7, 15 and 30 off 100.
        Assert.Equal(100 - 7 - 15 - 30, applicadamage.vitaplayer);
        Assert.True(vomiter.vomit.particleEmitter.emit);
        Assert.Equal(new[] { 1, 0 }, new[] { heard.attacks, heard.stops });
        Assert.InRange(runner.transform.position.z, -92f, -90f);
        // Seeding Random fixes the drop roll, so exactly one kit is expected from the fourth
        // zombie.
        Random.seed = 0;
        fourth.healtzombie = 0;
        Wait(3.1f);
        Assert.False(fourth);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "medikit(Clone)" || g.name == "ammokit(Clone)");
        Assert.Equal(50, city.money.money);
    }

    [Fact]
    public void OlderZombiesChaseByDistanceAndAttackInRange()
    {
        // The older scripts' target is an object tagged Player and named Capsule at the origin.
        new GameObject("Capsule") { tag = "Player" };
        var far = Older<zombie2anim>(new Vector3(-60, 0, 0));
        far.gameObject.AddComponent<zombie2>();
        var chasers = new MonoBehaviour[]
        {
            Older<ZombieScript>(new Vector3(18, 0, 0)), Older<zombie>(new Vector3(0, 0, 18)),
            Older<zombie2>(new Vector3(-18, 0, 0)), Older<ZombieEnemy2>(new Vector3(0, 0, -18))
        };
        var walker = (zombie2)chasers[2];
        // stopDistance 1 on the walker, against 3 for the others.
        walker.stopDistance = 1;
        walker.gameObject.AddComponent<zombie2anim>();
        Wait(1f);
        Assert.Equal(2f, chasers[0].GetComponent<NavMeshAgent>().speed);
        // Each chaser starts 18 units away at a speed of 2 and is expected to be 15 to 16.1 units
        // out after a second.
        Assert.All(chasers, c => Assert.InRange(c.transform.position.magnitude, 15f, 16.1f));
        Assert.True(walker.animation.IsPlaying("walk2zombie"));
        Wait(10f);
        Assert.True(((ZombieScript)chasers[0]).isAttacking && ((zombie)chasers[1]).isAttacking && walker.isAttacking && ((ZombieEnemy2)chasers[3]).isAttacking);
        Assert.True(chasers[0].animation.IsPlaying("attack"));
        Assert.True(walker.animation.IsPlaying("fury2zombie"));
        Assert.True(far.animation.IsPlaying("walk2zombie"));
        // Over 10 seconds, with timeToAttack 1, each chaser attacks 2 to 6 times. Attacks minus
        // stops of 0 or 1 means each attack is closed by a stop except perhaps the current one.
        Assert.All(chasers, c => Assert.InRange(c.GetComponent<Heard>().attacks, 2, 6));
        Assert.All(chasers, c => Assert.InRange(c.GetComponent<Heard>().attacks - c.GetComponent<Heard>().stops, 0, 1));
    }

    static T Older<T>(Vector3 position) where T : MonoBehaviour
    {
        var body = new GameObject("older");
        body.transform.position = position;
        body.AddComponent<NavMeshAgent>();
        var clips = body.AddComponent<Animation>();
        // Looping wrap modes let the tests ask whether a clip is still playing.
        foreach (var name in new[] { "walk2zombie", "fury2zombie" }) clips[name].wrapMode = WrapMode.Loop;
        var script = body.AddComponent<T>();
        foreach (var name in new[] { "walk", "attack", "idle" })
        {
            // The fields are set by name, for example walkAnimName, because the scripts share no
            // common type.
            Set(script, name + "AnimName", name);
            clips[name].wrapMode = WrapMode.Loop;
        }
        Set(script, "minSpeedWalk", 2);
        Set(script, "maxSpeedWalk", 3);
        Set(script, "stopDistance", 3);
        Set(script, "timeToAttack", 1);
        body.AddComponent<Heard>();
        return script;
    }

    [Fact]
    public void WalkersAndTheDroidMoveByThemselves()
    {
        var player = new GameObject("player").AddComponent<Heard>();
        var walker = new GameObject("walker").AddComponent<zombiewalk>();
        walker.gameObject.AddComponent<Animation>();
        walker.transform.position = new Vector3(0, 0, 10);
        walker.Player = player.transform;
        walker.speed = 2;
        walker.MoveAnim = Levels.Blank<AnimationClip>("walk");
        walker.AttackAnim = Levels.Blank<AnimationClip>("bite");
        var other = new GameObject("other");
        other.transform.position = new Vector3(30, 0, -20);
        var ai = new GameObject("ai").AddComponent<aizombie>();
        ai.transform.position = new Vector3(0, 0, -40);
        ai.gameObject.AddComponent<Animation>()["zombiewalkcycle"].wrapMode = WrapMode.Loop;
        ai.other = other;
        var droid = new GameObject("droid").AddComponent<Droid>();
        droid.transform.position = new Vector3(-50, 0, 0);
        var cube = new GameObject("Cube");
        cube.AddComponent<Collider>();
        cube.transform.position = new Vector3(-50, 0, 3);

        // The walker starts 10 away at speed 2 and is expected at z 5.5 to 6.1 after 2 seconds,
        // with no damage yet.
        Wait(2f);
        Assert.Equal(0f, player.total);
        Assert.InRange(walker.transform.position.z, 5.5f, 6.1f);
        Assert.True(ai.animation.IsPlaying("zombiewalkcycle"));
        Assert.InRange(Vector3.Distance(ai.transform.position, other.transform.position), 2.5f, 4f);
        Assert.InRange(droid.transform.position.z, 0.3f, 1.5f);
        Assert.True(droid.transform.forward.x != 0);
        Wait(1.5f);
        // By 3.5 seconds the player has taken 5 to 10 damage, and the walker has stopped and plays
        // bite.
        Assert.InRange(player.total, 5f, 10f);
        Assert.Equal(0f, walker.speed);
        Assert.True(walker.animation.IsPlaying("bite"));
        var line = droid.GetComponent<LineRenderer>();
        Assert.Equal(droid.transform.position.x, line.positions[0].x, 4);
        // The droid's line starts at its own x and is 1.5 long.
        Assert.Equal(1.5f, Vector3.Distance(line.positions[0], line.positions[1]), 4);
    }
}
