/*
 * Builds shops and weapon holders in the city level and checks buying, ammo refills and weapon
 * switching. Shop wires a buyGUN trigger, tagged BUY, with a two-entry price table whose index 1
 * is the gun on sale at 100. The tests move a shop relative to the player, set the money, touch
 * buttons, then read which weapons are active, the money left and the gun fields. Buttons start
 * hidden, so each test can see that the scripts switch them on.
 */
using UnityEngine;
using Xunit;

// The shops and the weapon bag, in the city level.
public class ShopTests : InTheCity
{
    static GameObject Hidden(GameObject button)
    {
        // Starting inactive means any later activation was done by the script under test.
        button.active = false;
        return button;
    }

    buyGUN Shop(Vector3 position, GameObject gun, GameObject[] guns, TextMesh hud)
    {
        var shop = new GameObject("shop") { tag = "BUY" };
        shop.transform.position = position;
        shop.AddComponent<Collider>().isTrigger = true;
        var seller = shop.AddComponent<buyGUN>();
        seller.arm = city.pistol.gameObject;
        seller.gun = gun;
        seller.guns = guns;
        // ngun 1 picks the second entry of both guns and gunsmoney, so the sale is the AK at a
        // price of 100.
        seller.ngun = 1;
        seller.gunsmoney = new[] { 0, 100 };
        seller.seeHUDTEXT = hud.transform;
        return seller;
    }

    [Fact]
    public void GunShopSellsTheGunWhenMoneyIsEnoughThenAmmoAtHalfPrice()
    {
        var ak = Gun<ak47>(city);
        city.pistol.gameObject.active = true;
        ak.gameObject.active = false;
        var guns = new[] { city.pistol.gameObject, ak.gameObject };
        var hud = new GameObject("hud").AddComponent<TextMesh>();
        var seller = Shop(new Vector3(0, 0, 0.5f), ak.gameObject, guns, hud);
        // A second shop, far away, shares the same guns array; after the sale its arm is expected
        // to point at the new gun too.
        var other = Shop(new Vector3(50, 0, 0), ak.gameObject, guns, hud);
        seller.buy = Hidden(Levels.Button("buy", new Rect(300, 200, 100, 50))).guiTexture;
        seller.buyAmmo = Hidden(Levels.Button("buy ammo", new Rect(300, 100, 100, 50))).guiTexture;
        // 50 is below the price of 100, so the HUD shows the refusal and the buy button stays
        // hidden.
        city.money.money = 50;
        Wait(0.1f);
        Assert.Equal("No Money!!!", hud.text);
        Assert.False(seller.buy.active);
        city.money.money = 150;
        Wait(0.1f);
        Assert.True(seller.buy.active);
        // Moving the shop 50 units away is expected to clear the HUD text. Moving it back brings
        // the button back for the touch.
        seller.transform.position = new Vector3(50, 0, 50);
        Wait(0.1f);
        Assert.Equal("", hud.text);
        seller.transform.position = new Vector3(0, 0, 0.5f);
        Wait(0.1f);
        Touch(seller.buy.gameObject, TouchPhase.Ended);
        Assert.False(city.pistol.gameObject.active);
        Assert.True(ak.gameObject.active);
        // 150 minus the price of 100 leaves 50.
        Assert.Equal(50, city.money.money);
        Assert.Same(ak.gameObject, other.arm);
        Wait(0.2f);
        Assert.True(seller.buyAmmo.active);
        ak.munizioni = 10;
        Touch(seller.buyAmmo.gameObject, TouchPhase.Ended);
        // Starting from a reserve of 10, the refill is expected to give 30 in the magazine and 120
        // in reserve, and to take the last 50 of money, which is half the price of 100.
        Assert.Equal(new[] { 30, 120, 0 }, new[] { ak.colpicaricatore, ak.munizioni, city.money.money });
    }

    [Fact]
    public void RestoreAmmoSetsEachGunsReserveThenReloads()
    {
        var guns = new MonoBehaviour[] { Gun<ak47>(city), Gun<AekRifle>(city), Gun<Spas12>(city) };
        Host.Frame();
        foreach (var gun in guns) gun.SendMessage("RestoreAmmo");
        // Each gun has its own expected reserve after RestoreAmmo: 120, 175 and 62.
        Assert.Equal(new[] { 120, 175, 62 }, new[] { ((ak47)guns[0]).munizioni, ((AekRifle)guns[1]).munizioni, ((Spas12)guns[2]).munizioni });
    }

    [Fact]
    public void LookingAtABuyObjectShowsTheButtonAndATouchEquipsThatWeapon()
    {
        var weapons = new GameObject[3];
        // Three hidden slots under the camera; the buyspas stand should equip weapons[2].
        for (int i = 0; i < 3; i++) weapons[i] = Hidden(Levels.Child("weapon" + i, city.camera, Vector3.zero));
        var stand = new GameObject("buyspas");
        stand.AddComponent<Collider>();
        // At z 2.5 the test expects the buy button to show, and at z 5 it expects the button
        // hidden.
        stand.transform.position = new Vector3(0, 2, 2.5f);
        var buyer = city.camera.AddComponent<buyweapon>();
        buyer.camera4buy = city.camera.camera;
        buyer.buy = Levels.Button("buy", new Rect(300, 200, 100, 50)).guiTexture;
        buyer.arm = city.pistol.transform;
        buyer.allweapons = System.Array.ConvertAll(weapons, w => w.transform);
        Host.Frame();
        Assert.True(buyer.buy.active);
        Touch(buyer.buy.gameObject, TouchPhase.Ended);
        Assert.True(weapons[2].active);
        Assert.False(city.pistol.gameObject.active);
        Assert.Same(weapons[2].transform, buyer.arm);
        // Renaming the stand hides the button, so the script depends on the name of what it hits,
        // not only on a hit.
        stand.name = "crate";
        Host.Frame();
        Assert.False(buyer.buy.active);
        stand.name = "buyspas";
        Host.Frame();
        Assert.True(buyer.buy.active);
        stand.transform.position = new Vector3(0, 2, 5f);
        Host.Frame();
        Assert.False(buyer.buy.active);
    }

    [Fact]
    public void WeaponBagFillsTheFirstEmptySlotAndSwitchesPassOverEmptySlots()
    {
        var switcher = Levels.Button("cambiaarma", new Rect(300, 300, 80, 80));
        var buy = Levels.Button("Buy", new Rect(400, 300, 80, 80));
        var weapons = new Transform[4];
        for (int i = 0; i < 4; i++) weapons[i] = Hidden(Levels.Child("weapon" + i, city.camera, Vector3.zero)).transform;
        var bag = new GameObject("bag").AddComponent<cambiaarma>();
        bag.allweapons = weapons;
        bag.weaponbag = new Transform[4];
        // With numberweaponbuy 1, the Buy touch is expected to put weapons[1] into weaponbag[1]
        // and show only that weapon.
        bag.numberweaponbuy = 1;
        Host.Frame();
        Assert.True(weapons[0].active);
        Touch(buy, TouchPhase.Ended);
        Assert.Same(weapons[1], bag.weaponbag[1]);
        Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(weapons, w => w.active));
        // Slots 2 and 3 stay empty, so the switch button alternates 1, 0, 1 and exactly one weapon
        // is active after each touch.
        foreach (int shown in new[] { 1, 0, 1 })
        {
            Touch(switcher, TouchPhase.Ended);
            Assert.Equal(shown, System.Array.FindIndex(weapons, w => w.active));
            Assert.Single(weapons, w => w.active);
        }
    }
}
