/*
 * Plays a Dialogue one sentence at a time: StartDialogue fills a queue, each DisplayNextSentence
 * types the next sentence one character per frame, and an empty queue hides the box and loads
 * "Shopmenu".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class LastMissionDialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public GameObject Dialoguebox;
    private Queue<string> sentences;
    void Start()
    {
        // The queue exists only after Start, so StartDialogue must not run before this component
        // has started.
        sentences = new Queue<string>();
    }
    public void StartDialogue(Dialogue dialogue)
    {
        nameText.text = dialogue.name;
        sentences.Clear();
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        DisplayNextSentence();
    }
    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        // Stopping the running typing lets a click partway through a sentence begin the next one,
        // so two sentences never write into the text at once.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }
    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = string.Empty;
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }
    public void EndDialogue()
    {
        Dialoguebox.SetActive(false);
        SceneManager.LoadScene("Shopmenu");
    }
}
