/*
 * Sets Gunscript's playershoot flag when the Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class EnemyRange : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Gunscript.instance.playershoot = true;
        }
    }
}
