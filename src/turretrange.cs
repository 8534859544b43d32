using UnityEngine;

/// <summary>
/// Only the first instance to start becomes the static reference.
/// </summary>
public class turretrange : MonoBehaviour
{
    public static turretrange instance;

    public bool inrange;
    // Start is called before the first frame update
    void Start()
    {
       if (instance == null)
       {
        instance = this;
       }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            inrange = true;
        }
    }

    /// <summary>
    /// Only the player leaving clears the flag.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            inrange = false;
        }
    }
}
