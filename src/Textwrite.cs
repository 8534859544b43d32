/*
 * Plays an intro dialogue once. On Start, unless DialogueAppear is 1, five typing coroutines and a
 * finishing one all start together and are staggered only by their own waits of 0, 7, 12, 17, 24
 * and 26 s. Each typer hides the earlier text objects, plays its audio and adds one letter per
 * frame. StoryFinished hides all text, shows the level menu, calls
 * MenuManager.instance.DialogueFinished and sets DialogueAppear so the intro is skipped next time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Textwrite : MonoBehaviour
{

	public Text command, SecondCommand, thirdCommand, FourthCommand, fifthCommand;
	public GameObject Canvasoriginal, Levelmenu, Mainmenu, Droneship;

	public AudioSource Dialogue1, Dialogue2, Dialogue3, Dialogue4, Dialogue5;
    void Start()
	{

		// GetInt returns 0 for a missing key, so a first run plays the dialogue.
		if (PlayerPrefs.GetInt("DialogueAppear") != 1)
		{
			StartCoroutine(TypeSentence("Captain We are ready to land to the Sc-fi Zone .Our Mission is to kill all these Robots and Drone before they spread darkness everywhere !"));
			StartCoroutine(TypeSentence2("these Robots are making there base everywhere . We need to Find and kill them !"));
			StartCoroutine(TypeSentence3("We Have Already Lost Many Soldiers . Since these Robots have convert them to devil ! "));

			StartCoroutine(TypeSentence4("We need to save the world from their darkness as soon as possible in which we need your help ! "));

			StartCoroutine(TypeSentence5("Thank You Captain ! "));
			StartCoroutine(StoryFinished());
		}
    }

	IEnumerator TypeSentence(string sentence)
	{
		Dialogue1.Play();
		command.text = string.Empty;
		foreach (char letter in sentence.ToCharArray())
		{

			command.text += letter;
			// Waiting one frame per letter ties typing speed to frame rate: a 100-letter line
			// takes about 1.7 s at 60 fps.
			yield return null;
		}


	}

	public Animator anim;

	IEnumerator TypeSentence2(string sentence)
	{
		// Timed from Start, not from the end of the previous line. WaitForSeconds uses scaled
		// time, so a changed Time.timeScale stretches the whole sequence.
		yield return new WaitForSeconds(7f);
		command.gameObject.SetActive(false);
		SecondCommand.text = string.Empty;
		Dialogue2.Play();
		anim.SetBool("StoryOpen", true);

		foreach (char letter in sentence.ToCharArray())
		{

			SecondCommand.text += letter;
			yield return null;
		}
	}


	IEnumerator TypeSentence3(string sentence)
	{
		yield return new WaitForSeconds(12f);
		command.gameObject.SetActive(false);
		SecondCommand.gameObject.SetActive(false);
		thirdCommand.text = string.Empty;
		Dialogue3.Play();
		anim.SetBool("StoryClose", true);
		foreach (char letter in sentence.ToCharArray())
		{

			thirdCommand.text += letter;
			yield return null;
		}




	}

	IEnumerator TypeSentence4(string sentence)
	{
		yield return new WaitForSeconds(17f);
		command.gameObject.SetActive(false);
		SecondCommand.gameObject.SetActive(false);
		thirdCommand.gameObject.SetActive(false);
		FourthCommand.text = string.Empty;
		Dialogue4.Play();
		foreach (char letter in sentence.ToCharArray())
		{

			FourthCommand.text += letter;
			yield return null;
		}
	}

	IEnumerator TypeSentence5(string sentence)
	{
		yield return new WaitForSeconds(24f);
		Dialogue5.Play();
		command.gameObject.SetActive(false);
		SecondCommand.gameObject.SetActive(false);
		thirdCommand.gameObject.SetActive(false);
		FourthCommand.gameObject.SetActive(false);
		fifthCommand.text = string.Empty;
		foreach (char letter in sentence.ToCharArray())
		{

			fifthCommand.text += letter;
			yield return null;
		}
	}

	IEnumerator StoryFinished()
	{
		// Runs 2 s after the last line begins.
		yield return new WaitForSeconds(26f);
		command.gameObject.SetActive(false);
		SecondCommand.gameObject.SetActive(false);
		thirdCommand.gameObject.SetActive(false);
		FourthCommand.gameObject.SetActive(false);
		fifthCommand.gameObject.SetActive(false);
		Canvasoriginal.SetActive(true);
		Levelmenu.SetActive(true);
		Mainmenu.SetActive(false);
		Droneship.SetActive(false);

		MenuManager.instance.DialogueFinished();
		// Written only after the menus appear, so quitting during the story plays it again on the
		// next launch.
		PlayerPrefs.SetInt("DialogueAppear", 1);

	}

}
