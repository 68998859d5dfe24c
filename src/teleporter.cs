/// <summary>
/// On trigger contact with a collider tagged "teleport", moves this object to target's position and
/// leaves its rotation unchanged.
/// </summary>
[System.Serializable]
public class teleporter : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        if (col.gameObject.tag == "teleport")
        {
            this.transform.position = this.target.position;
        }
    }
}
