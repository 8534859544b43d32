/*
 * The first time the player comes within distance units, activates the drone, plays the sound,
 * sets dronactivated for other scripts to read, and disables this component.
 */
using UnityEngine;

public class DroneTrigger : MonoBehaviour
{

    public static DroneTrigger instance;
    public GameObject Drone;
    public bool dronactivated;
    public AudioSource audionow;
    public GameObject player;

    public float distance = 2f;

    bool DroneAcivationonce;
    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Update()
    {
        if(Vector3.Distance(player.transform.position, transform.position) < distance)
        {
            if (Drone != null && DroneAcivationonce == false)
            {
                Drone.SetActive(true);
                
                audionow.Play();
             
                // Disabling the component stops further Update calls, and DroneAcivationonce also
                // blocks a repeat if the component is enabled again.
                gameObject.GetComponent<DroneTrigger>().enabled = false;
                DroneAcivationonce = true;
                dronactivated = true;
            }
        }
      
    }
}
