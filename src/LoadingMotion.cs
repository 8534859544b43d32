using UnityEngine;

/// <summary>
/// Spins the attached transform about its local Z axis at a steady rate, for the loading screen.
/// </summary>
public class LoadingMotion : MonoBehaviour
{
    public int speed; // rotationSpeed
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so speed is degrees per second whatever the frame rate; a negative
        // speed spins the other way.
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
