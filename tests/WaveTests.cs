/*
 * Drives two wave spawners frame by frame and counts the enemies they make by clone name. The city
 * spawner is checked through its first wave, its round counter and its banner. SpawnerV1002 and
 * SpawnandCount get bare prefabs and spawn points, and the tests feed them Enemydeath messages to
 * end waves. Zero spawn rates let a bounded loop of frames run through several rounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The two wave spawners.
public class WaveTests : Play
{
    /// <summary>
    /// Counts only untagged objects, so the prefabs made here count and tagged enemies do not.
    /// </summary>
    static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

    static GameObject[] Prefabs(params string[] names)
    {
        // The prefabs are created inactive, which keeps the originals out of play while their
        // clones are counted.
        return names.Select(n => { var prefab = new GameObject(n); prefab.active = false; return prefab; }).ToArray();
    }

    static Transform[] Points() { return Enumerable.Range(0, 3).Select(i => new GameObject("spawn").transform).ToArray(); }

    [Fact]
    public void SpawnerSendsTheFirstWaveOfFiveAndGrowsTheWaveWhenItIsKilled()
    {
        var city = new Levels.City();
        // After 11 seconds the test expects the whole first wave of five Zombie clones.
        Wait(11f);
        var zombies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(5, zombies.Length);
        Assert.All(zombies, z => Assert.Equal("Zombie(Clone)", z.name));
        // Zero health on every zombie ends the first wave. Round 1 follows, with the next wave
        // size of 10 and the banner animation running for under 3 seconds.
        foreach (var zombie in zombies) zombie.GetComponent<zombiefinal>().healtzombie = 0;
        Wait(0.1f);
        Assert.Equal(1, city.spawner.round);
        Assert.Equal(10, city.spawner.enemy4wave);
        Assert.Equal("Wave  1", city.banner.text);
        Assert.True(city.banner.GetComponent<Animation>().IsPlaying("wave"));
        Wait(3f);
        Assert.Equal("", city.banner.text);
        Assert.False(city.banner.GetComponent<Animation>().IsPlaying("wave"));
        Assert.Equal(5, city.spawner.forprefszombiekilled);
    }

    [Fact]
    public void SpawnerMixesInTheSecondEnemyFromRoundThreeAndTheThirdFromRoundFive()
    {
        var player = new GameObject("player");
        var spawner = player.AddComponent<SpawnerV1002>();
        spawner.spawn = Points();
        spawner.enemies = Prefabs("A", "B", "C").Select(p => p.transform).ToArray();
        spawner.TextWave = new GameObject("TextWave").transform;
        spawner.TextWave.gameObject.AddComponent<TextMesh>();
        spawner.TextWave.gameObject.AddComponent<Animation>();
        // With SpawnRate 0 the loop, capped at 2000 frames, can reach round 6. A kill every other
        // frame keeps the waves ending.
        spawner.SpawnRate = 0;
        for (int frame = 0; spawner.round < 6 && frame < 2000; frame++)
        {
            // At the start of round 3 no B has spawned yet, so the first B is expected within
            // round 3.
            if (spawner.round == 3 && spawner.Nenemyspawned == 0) Assert.Equal(0, Count("B(Clone)"));
            if (frame % 2 == 1) player.BroadcastMessage("Enemydeath", 1);
            Host.Frame();
        }
        Assert.Equal(1 + 2 + 3, Count("B(Clone)"));
        Assert.Equal(1, Count("C(Clone)"));
        // Waves of 5, 10, 15, 20, 25 and 30 make 105 spawns. Six B clones (1 + 2 + 3) and one C
        // come out of that total, which leaves 98 A clones.
        Assert.Equal(5 + 10 + 15 + 20 + 25 + 30 - 6 - 1, Count("A(Clone)"));
    }

    [Fact]
    public void SpawnAndCountPausesBetweenWavesAndCountsKillsAsMoney()
    {
        var counter = new GameObject("counter").AddComponent<SpawnandCount>();
        counter.spawn = Points();
        counter.enemies = Prefabs("A", "B").Select(p => p.transform).ToArray();
        counter.TextWave = new GameObject("TextWave").transform;
        var banner = counter.TextWave.gameObject.AddComponent<TextMesh>();
        counter.endwavesound = new GameObject("end").transform;
        var sound = counter.endwavesound.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        // The first wave's banner shows on the first frame. After 6 seconds five A clones exist
        // and the banner is blank.
        Assert.Equal("Wave  1", banner.text);
        Wait(6f);
        Assert.Equal(5, Count("A(Clone)"));
        Assert.Equal("", banner.text);
        // Five kills, one per enemy of the first wave, end it. The banner shows wave 2, the end
        // sound plays once and the money reads $:5, one per kill.
        for (int kill = 0; kill < 5; kill++) counter.SendMessage("Enemydeath", 1);
        Host.Frame();
        Assert.Equal("Wave  2", banner.text);
        Assert.Single(sound.played);
        Assert.Equal("$:5", Shown("$:"));
        // The second wave's first spawn comes between 4.9 and 5.4 seconds after the wave ends.
        Wait(4.9f);
        Assert.Equal(5, Count("A(Clone)"));
        Wait(0.5f);
        Assert.Equal(6, Count("A(Clone)"));
        counter.SpawnRate = 0;
        counter.WaveRate = 0;
        // With both rates at 0 the loop runs until WaveCount reaches 4, and by then exactly two B
        // clones are expected.
        for (int frame = 0; counter.WaveCount < 4 && frame < 2000; frame++)
        {
            if (frame % 2 == 1) counter.SendMessage("Enemydeath", 1);
            Host.Frame();
        }
        Assert.Equal(2, Count("B(Clone)"));
    }
}
