/// <summary>
/// Health of the first enemy type hit by rays; the same rules as healtzombieray.
/// </summary>
[System.Serializable]
public class healtzombierayenemy1 : healtzombieray {
}
