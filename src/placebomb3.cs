/*
 * Lets the player plant a bomb. Entering this trigger shows the hand prompt and hides the Reaching
 * object, and leaving hides the prompt. handfunc activates the bomb, shows a confirmation line for
 * three seconds and an objective banner for four.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class placebomb3 : MonoBehaviour {
    public GameObject Hand;
    public GameObject Bomb;
    public Text Dialogue;
    public GameObject Reaching;
    public GameObject objectiveupdate;
    // Use this for initialization
    void Start ()
    {
        // Hides whatever dialogue is showing three seconds after the scene starts.
        StartCoroutine(Dialogueactivations());
	}
	
	
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(true);
            // Reaching stays hidden after the player leaves; only the hand prompt toggles.
            Reaching.SetActive(false);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Hand.SetActive(false);
        }
    }

    public void handfunc()
    {
        Bomb.SetActive(true);
        Hand.SetActive(false);
        // Disabling its own collider ends trigger events, so the prompt cannot return after
        // planting.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Dialogue.gameObject.SetActive(true);
        Dialogue.text = " BOMB PLACED SUCCESSFULLY ! ";
        
        StartCoroutine(Dialogueactivations());
        // The banner outlasts the dialogue by one second: it is hidden at 4 s, against 3 s for the
        // dialogue.
        objectiveupdate.SetActive(true);
        StartCoroutine(Turnofftheobjectivesupdate());
    }
    private IEnumerator Dialogueactivations()
    {
        yield return new WaitForSeconds(3);

        Dialogue.gameObject.SetActive(false);
    }
    private IEnumerator Turnofftheobjectivesupdate()
    {
        yield return new WaitForSeconds(4);

        objectiveupdate.SetActive(false);
    }
}
