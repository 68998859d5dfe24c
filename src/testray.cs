/// <summary>
/// EnemyDeathBroadcaster sends Enemydeath with argument 1 to obj and its children once, in Start;
/// testray does nothing.
/// </summary>
[System.Serializable]
public class EnemyDeathBroadcaster : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform obj;

    public virtual void Start()
    {
        this.obj.BroadcastMessage("Enemydeath", 1);
    }

    public virtual void Update()
    {
    }
}

[System.Serializable]
public class testray : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
