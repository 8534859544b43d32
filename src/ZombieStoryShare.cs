/*
 * Hides the text object once TimetoChangethetxt seconds have passed after Start. When an object
 * tagged Player enters the trigger, it shows the poison line, plays Sound2 and turns its own box
 * collider off so this runs only once. Five seconds later the text hides, and Stopthegas shows for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZombieStoryShare : MonoBehaviour {

	public Text changetxt;
	public float TimetoChangethetxt;
	public GameObject Stopthegas;
	public AudioSource Sound2;

	void Start ()
	{
		StartCoroutine (ChangetheDialogue ());
	}
	IEnumerator ChangetheDialogue()
	{
		yield return new WaitForSeconds (TimetoChangethetxt);
		changetxt.gameObject.SetActive (false);
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
			changetxt.gameObject.SetActive (true);
			this.gameObject.GetComponent <BoxCollider> ().enabled = false;
			changetxt.text = "Ah Poison ! There Must be some way to remove this ";
			Sound2.Play ();
			StartCoroutine (Objectiveupdate());
		}
	}
	IEnumerator Objectiveupdate()
	{
		yield return new WaitForSeconds (5f);
		changetxt.gameObject.SetActive (false);
		//OBJECTIVE
		Stopthegas.SetActive (true);
		yield return new WaitForSeconds (3f);
		Stopthegas.SetActive (false);
	}
}
