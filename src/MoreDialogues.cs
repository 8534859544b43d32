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
        // At start, time is frozen with timeScale 0, and nothing shown here sets it back.
        if(oninstart)
        {
            NewDialogueStart.SetActive(true);
            // WaitForSeconds uses scaled time, so with timeScale 0 this wait does not advance.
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
        yield return new WaitForSeconds(TimerForobjects);
        NewDialogueStart.SetActive(false);
        Firebtn.SetActive(true);
        // Disabling the trigger keeps the dialogue from firing again. The collider is optional.
        if (coll != null)
        {
            coll.enabled = false;

        }

       
            // Stopmoving only signals other code; this class never reads it.
            Stopmoving = false;

    }

}
