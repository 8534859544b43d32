using UnityEngine;

public class Dialoguetrigger : MonoBehaviour
{

    public Dialogue Dialogue;
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(Dialogue);
    }

    /// <summary>
    /// Runs in Start, after every Awake, so the DialogueManager in the scene has its queue.
    /// </summary>
    void Start()
    {
        TriggerDialogue();
    }
}
