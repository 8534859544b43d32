/*
 * Destroys the assigned drone once its DroneTrigger reports activation; afterwards Drone1 reads as
 * null, so it stops.
 */
using UnityEngine;

public class DestroySingleDrone : MonoBehaviour
{
    public GameObject Drone1;
   

    void Update()
    {
        if (Drone1 != null)
        {
            if (Drone1.GetComponent<DroneTrigger>().dronactivated == true)
            {
                Destroy(Drone1);
            }
        }
    }
}
