/*
 * Turns this drone toward the player every frame. While it is farther than 5 units it moves closer
 * with its Animator off; within range the Animator runs the move state.
 */
using UnityEngine;

public class DroneLook : MonoBehaviour
{
    bool move;
    public Transform player;
    public Animator anim;
    private float speed = 3;
    private bool waitoenablleanimator;
    void Update()
    {
        Vector3 targetdir = player.position - transform.position;
        // Covers 10% of the remaining turn each frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetdir), 0.1f);

        if (targetdir.magnitude > 5)
        {
            // speed starts at 3, so the first far frame moves up to 3 units. Every later frame
            // moves 0.05 units, not scaled by deltaTime.
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed);
            speed = 0.05f;
            anim.enabled = false;
            anim.SetBool("dronemove", false);
        }
        else
        {
            anim.enabled = true;
            anim.SetBool("dronemove", true);
        }


    }
}
