/*
 * Destroys this trigger's parent object when the Player-tagged collider enters.
 */
using UnityEngine;

public class doorclose : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Destroy(transform.parent.gameObject);
        }
    }
}
