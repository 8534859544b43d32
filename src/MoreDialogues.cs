using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a dialogue for a set time, either at scene start or when the player enters the trigger,
/// and hides the fire button meanwhile.
/// </summary>
public class MoreDialogues : MonoBehaviour
{
    public GameObject NewDialogueStart;
    public GameObject Firebtn;
    public bool oninstart;
    BoxCollider coll;
    public bool Stopmoving;

    public float TimerForobjects = 5f;
    private void Awake()
    {
        coll = GetComponent<BoxCollider>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // At start, time is frozen with timeScale 0 until the dialogue closes.
        if(oninstart)
        {
            NewDialogueStart.SetActive(true);
            // CloseDialogue counts real time for this dialogue, so its wait runs while time is frozen.
            StartCoroutine(CloseDialogue());
            Time.timeScale = 0;
            Firebtn.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only objects tagged Player start the dialogue, and only for triggers not set to run on
        // start.
        if (other.tag == "Player")
        {
            if(oninstart == false)
            {
                NewDialogueStart.SetActive(true);
                StartCoroutine(CloseDialogue());
                Stopmoving = true;
                Firebtn.SetActive(false);
            }
        }
    }

    IEnumerator CloseDialogue()
    {
        for (float waited = 0f; waited < TimerForobjects; waited += oninstart ? Time.unscaledDeltaTime : Time.deltaTime)
            yield return null;
        NewDialogueStart.SetActive(false);
        Firebtn.SetActive(true);
        // The dialogue shown on start gives back the time it froze.
        if (oninstart)
            Time.timeScale = 1;
        // Disabling the trigger keeps the dialogue from firing again. The collider is optional.
        if (coll != null)
        {
            coll.enabled = false;

        }

       
            // Stopmoving only signals other code; this class never reads it.
            Stopmoving = false;

    }

}
