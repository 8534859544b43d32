/*
 * Tracks an enemy's health. Takedamage subtracts the amount, shows health/100 on the bar image
 * and, at zero or below, hides the bar's parent and calls Die unless the passed object's name
 * contains Player. Die turns off the live animator, sets isdead on the death animator and starts
 * enemydeadbody. After 4 s that coroutine spawns Deadanimation for 1 s, then destroys the passed
 * object's root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Solidertarget : MonoBehaviour
{
	public static Solidertarget instance;
	public float health = 60f;
	public bool death;
	public GameObject Deadanimation;
	public Animator anim, Deadanim;
	public Image Enemyhealthbar;
	void Awake()

	{

		if (instance == null)

		{

			instance = this;

		}

	}
	public void Takedamage(float amount, GameObject theEnemy)
	{
		health -= amount;
		
		// Fill is on a scale of 100: from 60 health, a hit of 20 leaves 40 and a fill of 0.4.
		Enemyhealthbar.fillAmount = health / 100;
		if (health <= 0f)
		{
			if(!theEnemy.name.Contains("Player"))
			Die(theEnemy);
			Enemyhealthbar.transform.parent.gameObject.SetActive(false);
		}
	}

	public void Die(GameObject target)
	{
		// Hits after death call Die again; the death sequence runs only once.
		if (death)
			return;
		death = true;


		anim.enabled = false;
		Deadanim.SetBool("isdead", true);
		StartCoroutine(enemydeadbody(target));
	}
	public IEnumerator enemydeadbody(GameObject enemy)
	{
		yield return new WaitForSeconds(4f);
		GameObject dead = Instantiate(Deadanimation, transform.position, transform.rotation);
		Destroy(dead, 1f);
		yield return new WaitForSeconds(1f);
		Destroy(enemy.transform.root.gameObject);
	}
}
