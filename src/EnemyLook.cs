/*
 * Turns this object smoothly toward the player on the horizontal plane only, since the direction's
 * y is zeroed.
 */
using UnityEngine;

public class EnemyLook : MonoBehaviour
{

    public GameObject player;
    void Update()
    {
        Vector3 direction = player.transform.position - transform.position;
        direction.y = 0;
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
    }
}
