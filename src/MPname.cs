using UnityEngine;

/// <summary>
/// Name tag that follows one of two players and turns to face the camera.
/// </summary>
public class MPname : MonoBehaviour
{
    public enum naming
    {
        first = 0,
        second 
    }
    public naming pname;
    public Transform cam;
    public GameObject FirstPlayer;
    public GameObject SecondPlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pname == naming.first)
        {
            // Copies the player's position exactly, with no offset, so the tag sits at the
            // player's pivot.
            gameObject.transform.position = FirstPlayer.transform.position;
        }
        else
        {
            gameObject.transform.position = SecondPlayer.transform.position;

        }
        // Looks along the camera-to-tag direction, so the front of a UI tag faces away from the
        // camera and world-space text reads the right way round. It fails if the tag and camera
        // share a position.
        gameObject.transform.rotation = Quaternion.LookRotation(transform.position - cam.transform.position);
    }
}
