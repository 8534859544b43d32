using System.Collections;
using UnityEngine;

/// <summary>
/// Toggles a fire hazard that hurts the player when the player enters its trigger.
/// </summary>
public class FireCOming : MonoBehaviour {
    bool Reducehealth;
    bool StartFire;
    bool Switching;

    private void Start() {
    }

    // Disabling the object stops its coroutines, so a switch cut off that way would otherwise
    // leave Switching stuck true.
    private void OnEnable() {
        Switching = false;
    }

    private void OnTriggerEnter(UnityEngine.Collider other) {
        if(other.tag == "Player") {
            Reducehealth = true;
        }
    }

    private void OnTriggerExit(UnityEngine.Collider other) {
        if(other.tag == "Player") {
            Reducehealth = false;
        }
    }

    private void Update() {
        if(Reducehealth) {
            // One point is taken per trigger entry, because the flag is cleared on the same frame.
            // Staying inside the fire does not keep draining health.
            Health.instance.Playerhealthbar.Curvalue--;
            Reducehealth = false;
        }
        // One switch runs at a time: it clears Switching once it has turned the fire off or on.
        if(Switching) {
            return;
        }
        Switching = true;
        if(!StartFire) {
            StartCoroutine(StopFire());
            StopCoroutine(RepeatFire());
        }
        else {
            StartCoroutine(RepeatFire());
            StopCoroutine(StopFire());
        }
    }

    IEnumerator StopFire() {
        yield return new WaitForSeconds(2f);
        // Child 0 is taken as the fire visual. Hiding it and turning off the box collider together
        // keeps hurt in step with the flames.
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
        StartFire = true;
        Switching = false;
    }

    IEnumerator RepeatFire() {
        yield return new WaitForSeconds(4f);
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = true;
        StartFire = false;
        Switching = false;
    }
}
