/*
 * Plays a timed intro: the dialogue is hidden at 2 s, then shows a line at 11 s, swaps two
 * components on the zombie and hides the text at 13 s, and shows and hides a second line at 17 s
 * and 19 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TellStory : MonoBehaviour
{
	public Text Dialogues;
	public GameObject dangerzombie;
	public AudioSource Sound1;
	public AudioSource Sound2;
	void Start ()
	{
		// Both coroutines start together, so their waits overlap rather than add up.
		StartCoroutine (ChangeDialogue ());
		StartCoroutine (DisableDialoguenow ());
		}
	IEnumerator DisableDialoguenow(){
		yield return new WaitForSeconds (2f);
		Dialogues.gameObject.SetActive (false);
	}
	IEnumerator ChangeDialogue(){
		
		yield return new WaitForSeconds (11f);
		Dialogues.gameObject.SetActive (true);
		Dialogues.text = "Oh Shit ! Zombie";
		Sound1.Play ();
		yield return new WaitForSeconds (2f);
		// The zombie needs both a ZombieLook and a dangerzombie component, or GetComponent returns
		// null here.
		dangerzombie.GetComponent <ZombieLook> ().enabled = false;
		dangerzombie.GetComponent <dangerzombie> ().enabled = true;
		Dialogues.gameObject.SetActive (false);
		yield return new WaitForSeconds (4f);
		Dialogues.gameObject.SetActive (true);
		Dialogues.text = "I need to go Alone Now";
		Sound2.Play ();
		yield return new WaitForSeconds (2f);
		Dialogues.gameObject.SetActive (false);
	
	}
}
