/*
 * Hides Dialogue three seconds after Start. While an object tagged Player is inside the trigger
 * Hand is shown, and on entry Reaching is hidden. handfunc shows Bomb, hides Hand and disables the
 * box collider so the trigger stops responding, then shows a success message for three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class zPlaceBomb : MonoBehaviour {
	public GameObject Hand;
	public GameObject Bomb;
	public Text Dialogue;
	public GameObject Reaching;

	void Start ()
	{
		StartCoroutine (Dialogueactivations ());
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			Hand.SetActive (true);
			Reaching.SetActive (false);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player") {
			Hand.SetActive (false);
		}
	}
	public void handfunc()
	{
		Bomb.SetActive (true);
		Hand.SetActive (false);
		gameObject.GetComponent <BoxCollider> ().enabled = false;
		this.Dialogue.gameObject.SetActive (true);
		this.Dialogue.text = " BOMB PLACED SUCCESSFULLY ! ";
		// The hide still pending from Start is dropped, so the message stays its full 3 seconds.
		StopAllCoroutines ();
		StartCoroutine (Dialogueactivations ());
	}

	IEnumerator Dialogueactivations()
	{
		yield return new WaitForSeconds (3f);
		this.Dialogue.gameObject.SetActive (false);
	}
}
