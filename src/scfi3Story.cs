/*
 * Eight seconds after start, shows an intro line with sound6 for three seconds. The first time the
 * player enters this trigger, it shows a second line with sound7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class scfi3Story : MonoBehaviour
{
	public Text Dialogue;
	/// <summary>
	/// Set on first entry, so the trigger line and its sound play only once.
	/// </summary>
	bool CheckDialogueOnce;
	public AudioSource sound6, sound7;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(startDialogue());
    }
	private IEnumerator startDialogue()
    {
		yield return new WaitForSeconds(8);
		Dialogue.gameObject.SetActive(true);
		Dialogue.text = "Alright.I'll Find a way To Stop that";
		sound6.Play();
		yield return new WaitForSeconds(3);
		Dialogue.gameObject.SetActive(false);
	}
	private void OnTriggerEnter(Collider other)
    {
		if(other.tag == "Player" && CheckDialogueOnce == false)
        {
			Dialogue.gameObject.SetActive(true);
			Dialogue.text = "Alright.This must be the System Which i need to hack to Stop the Gas";
			sound7.Play();
			CheckDialogueOnce = true;
		}
	}
	private void OnTriggerExit(Collider other)
    {
		// Any exit hides the dialogue, including the intro line if it is still showing.
		if(other.tag == "Player")
        {
			Dialogue.gameObject.SetActive(false);
		}
	}
    }
