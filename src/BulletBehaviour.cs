/*
 * Logs the name of the first trigger collider touched, then destroys the bullet object.
 */
using UnityEngine;

public class BulletBehaviour : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        print("hit " + other.name + "!");
        Destroy(gameObject);
    }

}
