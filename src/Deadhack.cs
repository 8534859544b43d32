/*
 * When the hack minigame's ball hits a Ballhack-tagged collider, this locks the move button,
 * spends one try and plays an error sound, then restores the ball after one second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class Deadhack : MonoBehaviour
{
	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ballhack")
		{
			this.Movebtn.interactable = false;
			// The tries go down on the hack that is live: the door hack, else the poison hack.
			if (ReachHack.ins != null)
				PlayerPrefs.SetInt("Reducehealth", --ReachHack.ins.Reducethehealth);
			else
				PlayerPrefs.SetInt("Reducehealth", --Reachpoison.ins.Reducethehealth);
			this.HackError.Play();
			this.ball.gameObject.SetActive(false);
			base.StartCoroutine(this.Activeball());
		}
	}

	private IEnumerator Activeball()
	{
		yield return new WaitForSeconds(1f);
		this.Movebtn.interactable = true;
		this.ball.gameObject.SetActive(true);
		// The ball returns to a fixed local start position, so each new attempt begins from the
		// same spot.
		this.ball.localPosition = new Vector3(-293f, -5.79f, 0f);
	}

	public RectTransform ball;

	public AudioSource HackError;

	public Button Movebtn;
}
