/*
 * Checks trigger scripts and small single-purpose scripts by moving bodies into and out of one
 * another and running frames. The first test places every pair apart, runs a frame, moves each
 * pair together in one frame, then apart again and together once more. This checks entering and
 * leaving all at once. The second test feeds input axes and keys through the host and reads
 * positions, counters, the requested level and line renderer points.
 */
using UnityEngine;
using Xunit;

// The world triggers and the small scripts.
public class WorldTests : Play
{
    /// <summary>
    /// Body gives each object a collider whose trigger flag the caller chooses, so one helper
    /// builds both triggers and solid bodies.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 position, bool trigger)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = position;
        body.AddComponent<Collider>().isTrigger = trigger;
        return body;
    }

    [Fact]
    public void TriggersTeleportOpenDoorsWriteTextAndHurt()
    {
        var traveller = Body("traveller", "Untagged", new Vector3(0, 0, 0), false).AddComponent<teleporter>();
        traveller.target = new GameObject("target").transform;
        traveller.target.position = new Vector3(0, 0, 40);
        var pad = Body("pad", "teleport", new Vector3(0, 0, 5), true);
        var door = Body("door", "Untagged", new Vector3(20, 0, 0), true);
        Levels.Clips(door, "portaaperta", "1", "portachiusanew", "1").clip = Levels.Blank<AnimationClip>("portaaperta");
        door.AddComponent<triggerporta>();
        var player = Body("Capsule", "Player", new Vector3(30, 0, 0), false);
        var text = new GameObject("CubeText").AddComponent<TextMesh>();
        Body("cube", "Untagged", new Vector3(60, 0, 0), true).AddComponent<Cube2Script>();
        var visitor = Body("visitor", "Untagged", new Vector3(70, 0, 0), false);
        var victim = Body("victim", "Untagged", new Vector3(100, 0, 0), false).AddComponent<helatzombie>();
        victim.bloodPrefab = new GameObject("blood");
        var biter = Body("biter", "Enemy", new Vector3(110, 0, 0), true);
        // Every pair starts at least 10 units apart, so this frame sets a baseline with no
        // contacts, and the next moves count as entering.
        Host.Frame();

        // One frame brings four pairs together: traveller on the pad, player in the door, visitor
        // in the cube and biter on the victim.
        traveller.transform.position = pad.transform.position;
        player.transform.position = door.transform.position;
        visitor.transform.position = new Vector3(60, 0, 0);
        biter.transform.position = victim.transform.position;
        Host.Frame();
        Assert.Equal(40f, traveller.transform.position.z);
        Assert.True(door.animation.IsPlaying("portaaperta"));
        Assert.Equal("you just enter the Trigger", text.text);
        // One bite is expected to leave the victim at 50 and to clone the blood object.
        Assert.Equal(50, victim.healt);
        Assert.NotNull(GameObject.Find("blood(Clone)"));

        // Pulling the pairs apart is expected to close the door and write the exit text.
        player.transform.position = new Vector3(30, 0, 0);
        visitor.transform.position = new Vector3(70, 0, 0);
        biter.transform.position = new Vector3(110, 0, 0);
        Host.Frame();
        Assert.True(door.animation.IsPlaying("portachiusanew"));
        Assert.Equal("you just exit the Trigger", text.text);
        // A second bite is expected to destroy the victim.
        biter.transform.position = victim.transform.position;
        Host.Frame();
        Assert.False(victim);
    }

    [Fact]
    public void SmallScriptsMoveShootBroadcastAndLoad()
    {
        var city = new Levels.City();
        var cube = new GameObject("cube").AddComponent<Cube1Script>();
        var slowCube = new GameObject("slow cube").AddComponent<Cube11Script>();
        var turret = new GameObject("turret").AddComponent<gunScript2>();
        turret.gun = turret.gameObject;
        turret.transform.position = new Vector3(0, 0, -50);
        var target = Body("target", "Ennemi", new Vector3(10, 0, -50), false);
        var score = new GameObject("score").AddComponent<scoreSCR>();
        new GameObject("broadcaster").AddComponent<EnemyDeathBroadcaster>().obj = city.player.transform;
        new GameObject("menu").AddComponent<testforgui>();
        // A Horizontal axis of 1 for one frame is expected to move the two cubes by 1/6 and 1/8.
        Host.axes["Horizontal"] = 1;
        Host.Frame();
        Assert.Equal(1 / 6f, cube.transform.position.x, 5);
        Assert.Equal(1 / 8f, slowCube.transform.position.x, 5);
        Assert.Equal(1, city.spawner.enemykilled);
        Assert.Equal("level2", Host.levelRequested);
        // 180 frames of the right key turn the turret, and space then draws its line.
        for (int i = 0; i < 180; i++)
        {
            Host.keys.Add("right");
            Host.Frame();
        }
        Host.keys.Add("space");
        Host.Frame();
        // The comparison uses Vector3's text form, rounded to one decimal, so small float error
        // does not matter.
        Assert.Equal("(4.0, 0.0, -50.0)", turret.GetComponent<LineRenderer>().positions[1].ToString());
        Host.keysUp.Add("space");
        Host.Frame();
        // Releasing space is expected to destroy the Ennemi-tagged target, score one and move the
        // line's start point to y 100.
        Assert.False(target);
        Assert.Equal(1, score.score);
        Assert.Equal(100f, turret.GetComponent<LineRenderer>().positions[0].y);
    }
}
