/*
 * Shows a bomb object while the player stands in this trigger and hides it on exit. The first
 * entry also starts a one-time dialogue.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StickyBombActivation : MonoBehaviour
{
	public GameObject StickBomb;
	public Text Dialoguetxt;
	/// <summary>
	/// Starts false and is set on the first player entry, so the dialogue plays once for the life
	/// of this component.
	/// </summary>
	private bool ShowDialogueOnce;
	public AudioSource Sound5;
	public GameObject Tut;
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			StickBomb.SetActive (true);
			if (!ShowDialogueOnce) {
				StartCoroutine (DialoguesToTriggerinthegame ());
				ShowDialogueOnce = true;
			}
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") {
			StickBomb.SetActive (false);
		}
		
	}
	IEnumerator DialoguesToTriggerinthegame ()
	{
		// Waits zero seconds before showing the dialogue. Two seconds later the text is hidden,
		// but Tut stays active.
		yield return new WaitForSeconds (0f);
		Dialoguetxt.gameObject.SetActive (true);
		Dialoguetxt.text = "OH NO !THE DOOR IS LOCKED.I NEED TO DESTROY THIS";
		Tut.SetActive (true);
		Sound5.Play ();
		yield return new WaitForSeconds (2f);
		Dialoguetxt.gameObject.SetActive (false);
	}
}
