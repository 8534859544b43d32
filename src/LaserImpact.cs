/*
 * Drains the player's health bar while the player stays inside this trigger: enter and exit set a
 * flag that Update reads.
 */
using UnityEngine;

public class LaserImpact : MonoBehaviour
{
    private bool LaserTouched;
 

    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            Debug.Log("Hey You touch the laser");
            LaserTouched = true;
        }

    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
           
            LaserTouched = false;
        }
    }

    private void Update()
    {
        if (LaserTouched)
        {
            // The loss is per frame, not per second, so at 60 fps it removes 30 each second.
            Health.instance.Playerhealthbar.Curvalue -= 0.5f;
        }
    }
}
