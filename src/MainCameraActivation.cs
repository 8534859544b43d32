/*
 * Enables the assigned camera after TimeForCameraActivation seconds of scaled game time, so a
 * timeScale of 0 holds the camera off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCameraActivation : MonoBehaviour
{

    public Camera Cam;

    public float TimeForCameraActivation;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ActivateNow());
    }

    IEnumerator ActivateNow()
    {
        yield return new WaitForSeconds(TimeForCameraActivation);
        Cam.enabled = true;

    }
}
