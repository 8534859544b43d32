/*
 * Each trigger entry by an object tagged "Player" takes 10 from the health bar held by
 * Health.instance.
 */
using UnityEngine;

public class ZombieAttack : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            Health.instance.Playerhealthbar.Curvalue -= 10;
        }
    }
}
