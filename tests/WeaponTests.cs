/*
 * Fires the city's guns at enemies placed around the camera by touching the shoot button. Each
 * test then checks colpicaricatore, munizioni, animations, HUD text and enemy health. Zombie and
 * Still turn off the NavMeshAgent so that targets stay where they were placed. Shoot takes a
 * target transform and a touch phase. Gun<T> adds a gun set up with clip names, each followed by a
 * number, and the waits between shots are sized against those numbers. The expected damage numbers
 * differ per gun and per body or head hit.
 */
using UnityEngine;
using Xunit;

// The guns held under the city's camera, fired by touches on the real "shoot" button.
public class WeaponTests : InTheCity
{
    zombiefinal Zombie(Vector3 position)
    {
        var zombie = Object.Instantiate(city.zombie, position, Quaternion.identity);
        // With the agent off, the zombie cannot walk out of the line of fire between shots.
        zombie.GetComponent<NavMeshAgent>().enabled = false;
        return zombie;
    }

    T Still<T>(string name, Vector3 position) where T : MonoBehaviour
    {
        var enemy = Enemy<T>(name, position);
        enemy.GetComponent<NavMeshAgent>().enabled = false;
        return enemy;
    }

    /// <summary>
    /// Head hits are aimed at the child named "Bip01 Head".
    /// </summary>
    Transform Head(Component enemy) { return enemy.transform.Find("Bip01 Head"); }

    [Fact]
    public void PistolTapHitsTheZombieAndTheEighthShotReloads()
    {
        var zombie = Zombie(new Vector3(0, 0, 30));
        Wait(0.4f);
        Shoot(city, zombie.transform);
        // One body hit takes 25 off the starting 100.
        Assert.Equal(75, zombie.healtzombie);
        Assert.False(city.pistol.shootim);
        Host.Frame();
        // After one shot the HUD reads magazine 7 and reserve 48.
        Assert.Equal("P22:7/48", Shown("P22:"));
        // The camera turns toward an empty point, so the next seven shots hit nothing.
        city.camera.transform.LookAt(new Vector3(0, 40, 10));
        // Seven more shots at 0.25-second spacing make eight and empty the magazine. The reload is
        // expected to refill it to 8 and take 8 from the reserve: 48 - 8 = 40.
        for (int shot = 0; shot < 7; shot++) { Wait(0.25f); Touch(city.shoot, TouchPhase.Began); }
        Assert.Equal(8, city.pistol.colpicaricatore);
        Assert.Equal(40, city.pistol.munizioni);
        Assert.True(city.pistol.animation.IsPlaying("Gun1_Reload"));
    }

    [Fact]
    public void PistolDropsTapsTooSoonDuringReloadOrOffTheButton()
    {
        Wait(0.4f);
        Touch(city.shoot, TouchPhase.Began);
        // A second tap straight after the first is dropped, so the magazine stays at 7.
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(7, city.pistol.colpicaricatore);
        Wait(0.3f);
        // A Began touch at (10, 400), off the button, together with a Moved touch on the button
        // fires nothing.
        Host.touches.Add(new Touch(TouchPhase.Began, 10, 400));
        Touch(city.shoot, TouchPhase.Moved);
        Assert.Equal(7, city.pistol.colpicaricatore);
        // With a reserve of 5 and one round left, the last shot starts a reload that is expected
        // to end with 5 in the magazine and 0 in reserve.
        city.pistol.munizioni = 5;
        city.pistol.colpicaricatore = 1;
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(5, city.pistol.colpicaricatore);
        Assert.Equal(0, city.pistol.munizioni);
        Wait(0.3f);
        // A tap 0.3 seconds into the reload is dropped. After 1.5 more seconds firing works again
        // and the magazine drops to 4.
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(5, city.pistol.colpicaricatore);
        Wait(1.5f);
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(4, city.pistol.colpicaricatore);
    }

    [Fact]
    public void PistolDamageFollowsTheNameHitAndTheHeadsRoot()
    {
        var clone = Zombie(new Vector3(0, 0, 20));
        var second = Still<zombiefinal2>("Zombie2", new Vector3(20, 0, 0));
        var third = Still<zombiefinal3>("Zombie3", new Vector3(-20, 0, 0));
        var fourth = Still<zombiefinal4>("Zombie4", new Vector3(0, 0, -20));
        var wall = new GameObject("wall");
        wall.AddComponent<Collider>();
        wall.transform.position = new Vector3(14, 0, 14);
        Wait(0.4f);
        // Targets in order: clone head, second body, third body, third head, fourth body, fourth
        // head, then a wall, with 0.25 seconds between shots.
        foreach (var target in new[] { Head(clone), second.transform, third.transform, Head(third), fourth.transform, Head(fourth), wall.transform })
        {
            Shoot(city, target);
            Wait(0.25f);
        }
        // The clone dies from one head shot. The zombiefinal2 body takes nothing. The third loses
        // 134 over body and head, ending at -34, and the fourth loses 15 to the body and 20 to the
        // head.
        Assert.Equal(0, clone.healtzombie);
        Assert.Equal(100, second.healtzombie);
        Assert.Equal(66 - 100, third.healtzombie);
        Assert.Equal(100 - 15 - 20, fourth.healtzombie);
        Assert.True(city.pistol.shootim);
    }

    [Fact]
    public void Ak47FiresWhileTheTouchRestsAtMostOncePerFireRate()
    {
        var ak = Gun<ak47>(city, "Gun4_Shot", "0.1", "Gun4_Reload", "1");
        var zombie = Zombie(new Vector3(0, 0, 25));
        Wait(0.2f);
        // A Stationary touch fires once, and a second in the next frame does not, leaving 29. The
        // hit takes 24, leaving 76.
        Shoot(city, zombie.transform, TouchPhase.Stationary);
        Touch(city.shoot, TouchPhase.Stationary);
        Assert.Equal(29, ak.colpicaricatore);
        Assert.Equal(76, zombie.healtzombie);
        Wait(0.1f);
        Touch(city.shoot, TouchPhase.Stationary);
        // After 0.1 seconds a Stationary touch fires and a Began touch does not, leaving 28.
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(28, ak.colpicaricatore);
        Assert.Equal("AK47:28/120", Shown("AK47:"));
        // With one round left and 45 in reserve, the next shot empties the magazine. The test
        // expects a full 30 afterwards and 45 - 30 = 15 left in reserve.
        ak.colpicaricatore = 1;
        ak.munizioni = 45;
        Wait(0.2f);
        Touch(city.shoot, TouchPhase.Stationary);
        Assert.Equal(30, ak.colpicaricatore);
        Assert.Equal(15, ak.munizioni);
    }

    [Fact]
    public void Ak47HitsBodiesAndHeadsOfEachZombieKind()
    {
        var ak = Gun<ak47>(city, "Gun4_Shot", "0.1");
        var clone = Zombie(new Vector3(0, 0, 20));
        var third = Still<zombiefinal3>("Zombie3", new Vector3(-20, 0, 0));
        var fourth = Still<zombiefinal4>("Zombie4", new Vector3(0, 0, -20));
        Wait(0.2f);
        foreach (var target in new[] { Head(clone), third.transform, Head(third), fourth.transform, Head(fourth) })
        {
            Shoot(city, target, TouchPhase.Stationary);
            Wait(0.2f);
        }
        // AK damage: a clone head takes 49, a zombiefinal3 body 24 and head 49, a zombiefinal4
        // body 5 and head 20.
        Assert.Equal(100 - 49, clone.healtzombie);
        Assert.Equal(100 - 24 - 49, third.healtzombie);
        Assert.Equal(100 - 5 - 20, fourth.healtzombie);
    }

    [Fact]
    public void AekRifleFiresWhileTheTouchRestsAndHitsEachZombieKind()
    {
        var aek = Gun<AekRifle>(city, "Gun3_Shot", "0.2");
        var clone = Zombie(new Vector3(0, 0, 20));
        // Adds a head collider named E1head to the clone, 2.6 up with a radius of 0.3, for the
        // AEK's head hit.
        Levels.Child("E1head", clone.gameObject, new Vector3(0, 2.6f, 0)).AddComponent<Collider>().radius = 0.3f;
        var third = Still<zombiefinal3>("Zombie3", new Vector3(-20, 0, 0));
        var fourth = Still<zombiefinal4>("Zombie4", new Vector3(0, 0, -20));
        Wait(0.2f);
        // The AEK is expected to play its shot clip at half speed.
        Assert.Equal(0.5f, aek.animation["Gun3_Shot"].speed);
        foreach (var target in new[] { clone.transform, clone.transform.Find("E1head"), third.transform, Head(third), fourth.transform, Head(fourth) })
        {
            Shoot(city, target, TouchPhase.Stationary);
            Touch(city.shoot, TouchPhase.Began);
            Wait(0.2f);
        }
        // AEK damage: the clone takes 40 to the body and 50 to the head, the third 25 and 30, the
        // fourth 10 and 30.
        Assert.Equal(100 - 40 - 50, clone.healtzombie);
        Assert.Equal(100 - 25 - 30, third.healtzombie);
        Assert.Equal(100 - 10 - 30, fourth.healtzombie);
        Assert.Equal("AEK:19/175", Shown("AEK:"));
    }

    [Fact]
    public void Spas12FiresOnANewTouchOnlyWhenTheShotHasPlayed()
    {
        var spas = Gun<Spas12>(city, "Gun2_Reload", "0.5", "Gun2_Select", "0.3", "Gun2_Shot", "0.5");
        var zombie = Zombie(new Vector3(0, 0, 25));
        Host.Frame();
        // One Began touch fires. The Began and Stationary touches that follow while the shot plays
        // do not, leaving 7. That single shot is expected to take the zombie to 0.
        Shoot(city, zombie.transform);
        Touch(city.shoot, TouchPhase.Began);
        Touch(city.shoot, TouchPhase.Stationary);
        Assert.Equal(7, spas.colpicaricatore);
        Assert.Equal(0, zombie.healtzombie);
        Wait(0.5f);
        // Once the 0.5-second shot has played, a new Began touch fires again.
        Touch(city.shoot, TouchPhase.Began);
        Assert.Equal(6, spas.colpicaricatore);
        Host.Frame();
        Assert.Equal("Spas12:6/70", Shown("Spas12:"));
    }

    [Fact]
    public void Spas12HitsEachZombieKindByName()
    {
        // Reload and select are given 0, so a single frame is enough before the first shot.
        Gun<Spas12>(city, "Gun2_Reload", "0", "Gun2_Select", "0", "Gun2_Shot", "0.1");
        var clone = Zombie(new Vector3(0, 0, 20));
        var second = Still<zombiefinal2>("Zombie2", new Vector3(20, 0, 0));
        var third = Still<zombiefinal3>("Zombie3", new Vector3(-20, 0, 0));
        var fourth = Still<zombiefinal4>("Zombie4", new Vector3(0, 0, -20));
        Host.Frame();
        foreach (var target in new[] { Head(clone), second.transform, third.transform, fourth.transform, Head(fourth) })
        {
            Shoot(city, target);
            Wait(0.2f);
        }
        // Spas damage: a clone head kills it, the second is unhurt, the third ends at 50, and the
        // fourth loses 15 to the body and 30 to the head.
        Assert.Equal(0, clone.healtzombie);
        Assert.Equal(100, second.healtzombie);
        Assert.Equal(50, third.healtzombie);
        Assert.Equal(100 - 15 - 30, fourth.healtzombie);
    }

    [Fact]
    public void UziFiresOnEachNewTouchAndPlaysItsReloadEveryThirtyShots()
    {
        var uzi = Gun<UziGun>(city, "Gun5_Shot", "0.05", "Gun5_Reload", "1");
        var zombie = Still<zombiefinal>("Zombie", new Vector3(0, 0, 25));
        // A bare object named Zombie carrying healtzombierayenemy1 and an E1head collider; one Uzi
        // hit on that head is expected to destroy it.
        var old = new GameObject("Zombie");
        old.AddComponent<healtzombierayenemy1>();
        old.transform.position = new Vector3(25, 0, 0);
        Levels.Child("E1head", old, Vector3.zero).AddComponent<Collider>();
        var second = Still<zombiefinal2>("Zombie2", new Vector3(-25, 0, 0));
        Wait(0.2f);
        Shoot(city, zombie.transform);
        Wait(0.2f);
        Shoot(city, second.transform);
        Wait(0.2f);
        Shoot(city, old.transform.Find("E1head"));
        Assert.Equal(75, zombie.healtzombie);
        Assert.Equal(100, second.healtzombie);
        Host.Frame();
        Assert.False(old);
        Assert.Equal("UZI:27/197", Shown("UZI:"));
        // Thirty shots in all are expected to leave the reload clip playing, 30 in the magazine
        // and 170 in reserve.
        for (int shot = 3; shot < 30; shot++) { Wait(0.1f); Touch(city.shoot, TouchPhase.Began); }
        Assert.True(uzi.animation.IsPlaying("Gun5_Reload"));
        Assert.Equal(170, uzi.munizioni);
        Assert.Equal("UZI:30/170", Shown("UZI:"));
    }

    [Fact]
    public void M37FiresWhenATouchEndsOnShootAndItsHitsDestroyAtZero()
    {
        var m37 = Gun<sparoraycastM37>(city, "fire", "0.3");
        var small = new GameObject("zombie");
        small.AddComponent<Collider>();
        small.transform.position = new Vector3(0, 0, 20);
        var hit = small.AddComponent<healtzombieray>();
        var big = new GameObject("Zombie");
        big.AddComponent<Collider>();
        big.transform.position = new Vector3(20, 0, 0);
        var bigHealth = big.AddComponent<healtzombierayenemy1>();
        Host.Frame();
        // The M37 fires on an Ended touch, taking 25 off the big target. A Began touch leaves the
        // small target at 100.
        Shoot(city, big.transform, TouchPhase.Ended);
        Assert.Equal(75, bigHealth.healt);
        Shoot(city, small.transform, TouchPhase.Began);
        Assert.Equal(100, hit.healt);
        // Four Ended shots are expected to destroy the small target, with 115 left in reserve.
        for (int shot = 0; shot < 4; shot++) Shoot(city, small.transform, TouchPhase.Ended);
        Assert.False(small);
        Assert.True(m37.animation.IsPlaying("fire"));
        Assert.Equal(115, m37.munizioni);
    }
}
