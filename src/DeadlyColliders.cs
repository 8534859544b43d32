/*
 * Sets the player's health bar to zero when the player enters this trigger, and again every frame
 * while Gunscript reports that the player is shooting.
 */
using UnityEngine;
public class DeadlyColliders : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			Health.instance.Playerhealthbar.Curvalue = 0f;
		}
	}

	private void Update()
	{
		if (Gunscript.instance.playershoot)
		{
			Health.instance.Playerhealthbar.Curvalue = 0f;
		}
	}
}
