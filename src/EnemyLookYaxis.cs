/*
 * Turns this object smoothly toward the player, including pitch, covering 10% of the remaining
 * turn each frame.
 */
using UnityEngine;

public class EnemyLookYaxis : MonoBehaviour
{

    public GameObject player;
    void Update()
    {
        Vector3 direction = player.transform.position - transform.position;
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
    }
}
