/*
 * Spins the object about its Y axis at RotationSpeed degrees per second and plays its AudioSource
 * at start.
 */
using UnityEngine;
public class HelicopterRotator : MonoBehaviour
{
  public float RotationSpeed;
    private AudioSource Audio;
    private void Awake()
    {
        Audio = GetComponent<AudioSource>();
    }
    void Start ()
    {
        Audio.Play();
    }
	
	
    void Update ()
    {
        transform.Rotate(0, RotationSpeed * Time.deltaTime, 0);
    }
}
