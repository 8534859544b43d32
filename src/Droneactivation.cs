/*
 * Waits DroneActivationTimer seconds after Start, then activates the drone and plays the sound,
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Droneactivation : MonoBehaviour
{
    public GameObject Drone;
    public float DroneActivationTimer = 10f;

    public AudioSource audio;

    void Start()
    {
        StartCoroutine(Droneincoming());
    }

    IEnumerator Droneincoming()
    {
        yield return new WaitForSeconds(DroneActivationTimer);
        Drone.SetActive(true);

        audio.Play();
    }
}
