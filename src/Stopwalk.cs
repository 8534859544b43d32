/*
 * When a collider tagged Enemy enters the trigger, switches the animator from idle to fire and
 * sets the shared soliderlook distance to 3.
 */
using UnityEngine;

public class Stopwalk : MonoBehaviour
{
    public Animator anim;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Enemy")
        {
            anim.SetBool("fire", true);
            anim.SetBool("idle", false);
            soliderlook.instance.distance = 3;
        }
    }
}
