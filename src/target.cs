/*
 * Tracks an enemy's health like Solidertarget, but starts at 50 and shows its bar only once the
 * SkinnedMeshRenderer is first enabled. Takedamage lowers health, sets the fill to health/100, and
 * at zero or below hides the bar and calls Die unless the passed object's name contains Player.
 * Die runs once, plays the death animation and destroys the passed object's root 5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class target : MonoBehaviour
{
	public float health = 50f;
	bool death;
	public static target instance;
	public Animator anim, Deadanim;
	public GameObject Deadanimation;
	public Image Enemyhealthbar;
	bool EnemyHealthactivated;
	void Awake()

	{

		if (instance == null)

		{

			instance = this;

		}

	}

	public SkinnedMeshRenderer SMR;
    private void Update()
    {
		// EnemyHealthactivated latches, so the bar is shown once and is not shown again if the
		// renderer is toggled later.
		if(SMR.enabled && EnemyHealthactivated==false)
        {
			Enemyhealthbar.gameObject.transform.parent.gameObject.SetActive(true);
			EnemyHealthactivated = true;
			
        }
    }
    public void Takedamage(float amount,GameObject theEnemy)
	{
		health -= amount;

		// Fill assumes a scale of 100: 50 health shows as half full, and 30 after a hit of 20
		// shows as 0.3.
		Enemyhealthbar.fillAmount = health / 100;
		if (health <= 0f)
		{
			if (!theEnemy.name.Contains("Player"))
				Die(theEnemy);
			Enemyhealthbar.gameObject.transform.parent.gameObject.SetActive(false);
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
		yield return  new WaitForSeconds(4f);
		GameObject dead=Instantiate(Deadanimation, transform.position, transform.rotation);
		Destroy(dead, 1f);
		yield return new WaitForSeconds(1f);
		Destroy(enemy.transform.root.gameObject);
	}
}
