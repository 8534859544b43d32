/*
 * Each frame, turns this object to face the Player-tagged object on the horizontal plane and moves
 * it forward at moveSpeed units per second.
 */
using UnityEngine;

public class DemoMovements : MonoBehaviour
{

    private Transform target;
    public float moveSpeed = 3f;
    public float Rotationspeed = 3f;
    void Start()
    {
        target = GameObject.FindWithTag("Player").transform;
    }
    void Update()
    {
        transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
    }
}
