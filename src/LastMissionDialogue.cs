/*
 * Opens the dialogue panel and hands its Dialogue to the first LastMissionDialogueManager found in
 * the scene; only the first copy to start sets instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LastMissionDialogue : MonoBehaviour
{
    public static LastMissionDialogue instance;
    public Dialogue dialogue;
    public GameObject DialoguesShow;
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void TriggerDialogue()
    {
        DialoguesShow.SetActive(true);
        FindObjectOfType<LastMissionDialogueManager>().StartDialogue(dialogue);
    }
}
