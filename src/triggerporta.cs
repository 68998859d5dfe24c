/// <summary>
/// Plays the object's default animation when a collider tagged Player enters the trigger, then
/// plays portachiusanew and logs when it leaves.
/// </summary>
[System.Serializable]
public class triggerporta : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.tag == "Player")
        {
            this.animation.Play();
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (other.tag == "Player")
        {
            this.animation.Play("portachiusanew");
            UnityEngine.Debug.Log("Fuoriiiiiiii");
        }
    }
}
