/*
 * Deals 70 damage to any zombie whose body part enters this trigger, through the ZombieTarget on
 * its root object.
 */
using UnityEngine;
public class DeadZombies : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "ZombieBody")
		{
			other.gameObject.transform.root.gameObject.GetComponent<ZombieTarget>().Takedamage(70f, other.gameObject.transform.root.gameObject);
		}
	}
}
