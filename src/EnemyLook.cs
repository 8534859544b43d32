using UnityEngine;

public class EnemyLook : MonoBehaviour
{

    public GameObject player;
    void Update()
    {
        Vector3 target = player.transform.position - transform.position;
        // Zeroing y limits the turn to the vertical axis.
        target.y = 0;
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target), 0.1f);
    }
}
