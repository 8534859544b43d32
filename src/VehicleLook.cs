using UnityEngine;
using UnityEngine.AI;

public class VehicleLook : MonoBehaviour
{
    public GameObject player;

    // Update is called once per frame
    void Update()
    {
       // With no player assigned, rotation is left unchanged. LookAt also pitches toward a higher
       // or lower player.
       if (player!=null)
        {
            transform.LookAt(player.transform.position);

        }
    }
}
