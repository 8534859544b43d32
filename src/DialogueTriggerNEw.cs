/*
 * When the Player-tagged collider enters this trigger, hands this object's dialogue to the scene's
 * DialogueManager and shows the dialogue box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogueTriggerNEw : MonoBehaviour
{
    public static DialogueTriggerNEw instance;
    public GameObject Dialogue;
    public Dialogue dialogue;


    /// <summary>
    /// The instance is set in Start, not Awake, so other scripts' Awake methods cannot rely on it
    /// yet.
    /// </summary>
    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void TriggerDialogue()
    {

        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
        Dialogue.SetActive(true);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            TriggerDialogue();
        }
    }

    /// <summary>
    /// Hides the dialogue box three seconds after it is started.
    /// </summary>
    IEnumerator TurnOffTheDialogueBox()
    {
        yield return new WaitForSeconds(3f);
        Dialogue.SetActive(false);
    }
}
