using UnityEngine;

public class Dialoguetrigger : MonoBehaviour
{

    public Dialogue Dialogue;
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(Dialogue);
    }

    /// <summary>
    /// Runs in Awake, so a DialogueManager must already exist in the scene.
    /// </summary>
    void Awake()
    {
        TriggerDialogue();
    }
}
