/*
 * Every frame, checks two assigned drones and destroys each one once its own DroneTrigger reports
 * activation.
 */
using UnityEngine;

public class DroneDestroy : MonoBehaviour
{
    public GameObject Drone1;
    public GameObject Drone2;

    void Start()
    {
       
    }

    void Update()
    {
        // A destroyed drone reads as null, so its lookup is skipped on later frames.
        if(Drone1 != null)
        {
            if(Drone1.GetComponent<DroneTrigger>().dronactivated == true)
            {
                Destroy(Drone1);
            }
        }

        if (Drone2 != null)
        {
            if (Drone2.GetComponent<DroneTrigger>().dronactivated == true)
            {
                Destroy(Drone2);
            }
        }
    }
}
