/// <summary>
/// The head bob of the player's view: GunBob's bob, which applicadamage turns off at death.
/// </summary>
[System.Serializable]
public class headbobber : GunBob {
}
