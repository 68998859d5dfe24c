/*
 * Checks the player's health through the static applicadamage.vitaplayer, through zombie messages
 * sent to the player, and through trigger pickups. The results are read from PlayerPrefs and from
 * Host's log, screen text and requested level. Each test runs one frame before it sets health,
 * then lets time pass with Wait.
 */
using UnityEngine;
using Xunit;

// The player's life, pickups, death and best round, in the city level.
public class PlayerTests : InTheCity
{
    /// <summary>
    /// The pickup is a trigger whose name and tag are both the given tag, placed at z 0.5. The
    /// tests expect the player to take it from there within 0.1 seconds.
    /// </summary>
    GameObject Pickup(string tag)
    {
        var pickup = new GameObject(tag) { tag = tag };
        pickup.AddComponent<Collider>().isTrigger = true;
        pickup.transform.position = new Vector3(0, 0, 0.5f);
        return pickup;
    }

    [Fact]
    public void DeathSavesKillsAndBestRoundShowsTheWindowAndLoadsStart()
    {
        PlayerPrefs.SetInt("zombiekilled", 10);
        Host.Frame();
        city.spawner.round = 3;
        city.spawner.forprefszombiekilled = 7;
        applicadamage.vitaplayer = 30;
        city.player.SendMessage("zombie4");
        Host.Frame();
        // The round's 7 kills add to the 10 already saved, giving 17. HScity takes the round
        // number, 3, because no best was saved before.
        Assert.Equal(17, PlayerPrefs.GetInt("zombiekilled"));
        Assert.Equal(3, PlayerPrefs.GetInt("HScity"));
        Assert.True(city.view.animation.IsPlaying("death"));
        Assert.False(city.view.GetComponent<headbobber>().enabled);
        Assert.Contains("ads stand-in: an ad would show now", Host.log);
        Assert.Equal(new[] { "Test", "You Are Dead", "Zombie Killed: 7", "Round: 3" }, Host.screen.FindAll(s => s.rect.y >= 40).ConvertAll(s => s.text));
        // The start level is requested after about ten seconds: not yet at 9.9, but by 10.1.
        Wait(9.9f);
        Assert.Null(Host.levelRequested);
        Wait(0.2f);
        Assert.Equal("start", Host.levelRequested);
        Assert.Null(Shown("You Are Dead"));
    }

    [Fact]
    public void EachZombieMessageTakesItsOwnShareOfHealth()
    {
        Host.Frame();
        foreach (var attack in new[] { "zombie1", "zombie3", "zombie4", "vomit" }) city.player.SendMessage(attack);
        Assert.Equal(100 - 5 - 15 - 30 - 7, applicadamage.vitaplayer);
        Assert.Equal(3, city.player.audio.played.Count);
    }

    [Fact]
    public void LifeHealsOnlyAt80OrLessAndAmmoReachesEveryHeldGun()
    {
        var ak = Gun<ak47>(city);
        var aek = Gun<AekRifle>(city);
        var spas = Gun<Spas12>(city);
        city.pistol.gameObject.active = true;
        Host.Frame();
        applicadamage.vitaplayer = 90;
        var life = Pickup("life");
        // At 90 the life pickup is left alone and health stays as it is. At 80 it heals to 100 and
        // the pickup is destroyed.
        Wait(0.1f);
        Assert.Equal(90, applicadamage.vitaplayer);
        applicadamage.vitaplayer = 80;
        Host.Frame();
        Assert.Equal(100, applicadamage.vitaplayer);
        Assert.False(life);
        Pickup("ammo");
        Wait(0.1f);
        Assert.Equal(new[] { 48 + 20, 120 + 30, 175 + 40, 70 + 20 }, new[] { city.pistol.munizioni, ak.munizioni, aek.munizioni, spas.munizioni });
        city.pistol.munizioni = city.pistol.colpicaricatore = ak.munizioni = ak.colpicaricatore = 0;
        aek.munizioni = aek.colpicaricatore = spas.munizioni = spas.colpicaricatore = 0;
        // With every gun emptied, each gun's share is split between magazine and reserve: pistol
        // 20 = 8 + 12, ak47 30 = 30 + 0, aek 40 = 25 + 15, spas 20 = 8 + 12.
        Pickup("ammo");
        Wait(0.1f);
        Assert.Equal(new[] { 8, 12, 30, 0, 25, 15, 8, 12 }, new[] { city.pistol.colpicaricatore, city.pistol.munizioni, ak.colpicaricatore, ak.munizioni, aek.colpicaricatore, aek.munizioni, spas.colpicaricatore, spas.munizioni });
    }

    [Fact]
    public void BestRoundIsKeptPerLevelAndOnlyRaised()
    {
        Application.loadedLevelName = "lab";
        PlayerPrefs.SetInt("HSlab", 5);
        Host.Frame();
        city.spawner.round = 3;
        // Health at zero ends the round without any zombie message. The lab's best of 5 is above
        // round 3, so it stays, and no other level's key is written.
        applicadamage.vitaplayer = 0;
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("HSlab"));
        Assert.False(PlayerPrefs.HasKey("HScity") || PlayerPrefs.HasKey("HScity3") || PlayerPrefs.HasKey("HSproto"));
    }
}
