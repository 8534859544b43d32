/*
 * Shows a Dialogue one sentence per call, typing each sentence one character per frame, and
 * restores the game UI once no sentences remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour {

	public Text nameText;
	public Text dialogueText;
	public GameObject Dialoguebox;

	private Queue<string> sentences;
	public GameObject UI;
	public GameObject PauseBtn;
	void Awake() {
		// The queue is created here, so StartDialogue must not run before this Awake.
		sentences = new Queue<string>();
	}

	public void StartDialogue (Dialogue dialogue)
	{
		nameText.text = dialogue.name;
		
		// Cleared so that sentences left over from an earlier dialogue are not shown.
		sentences.Clear();

		foreach (string sentence in dialogue.sentences)
		{
			sentences.Enqueue(sentence);
		}

		DisplayNextSentence();
	}

	public void DisplayNextSentence ()
	{
		// An empty sentences array ends the dialogue on the first call.
		if (sentences.Count == 0)
		{
			EndDialogue();
			return;
		}
		string sentence = sentences.Dequeue();
		// Stops any typing still running, so a call made mid-sentence abandons it and the next
		// sentence starts from empty text.
		StopAllCoroutines();
		StartCoroutine(TypeSentence(sentence));
	}

	IEnumerator TypeSentence (string sentence)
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
		UI.SetActive(true);
		PauseBtn.SetActive(true);
	}
}
