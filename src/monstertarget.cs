/*
 * Tracks an enemy's health and animation: Update copies Gunscript's shoot flag onto the animator's
 * Shoot parameter each frame, so the enemy's firing animation follows the player's. Takedamage
 * lowers health and shows it on a bar scaled against 100, and at zero or below hides the bar and
 * calls Die unless the passed object's name contains Player. Die disables the enemy's firing,
 * colliders and AI and plays the death animation, then enemydeadbody spawns a death effect and
 * removes the enemy's parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class monstertarget : MonoBehaviour
{
    public static monstertarget instance;
    private CapsuleCollider enemybody;
    public SphereCollider head;
    public GameObject Deadanimation;
    public Image Enemyhealthbar;
    public Animator anim;
    public float health = 60.0f;
    bool death;
 
 
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

    }

    void Start()
    {
        enemybody = GetComponent<CapsuleCollider>();
        
    }

    private void Update()
    {
        // Reads Gunscript.instance without a null check, so one must exist while this runs.
        if (Gunscript.instance.playershoot == true)
        {
            anim.SetBool("Shoot", true);
        }
        else
        {
            anim.SetBool("Shoot", false);
        }

    }

    public void Takedamage(float amount, GameObject theEnemy)
    {

        health -= amount;
        Enemyhealthbar.fillAmount = health / 100f;
        if (health <= 0)
        {
            // Objects whose names contain Player never die here, though their bar is still hidden
            // below.
            if (!theEnemy.name.Contains("Player"))
            {
                Die(theEnemy);
            }
            Enemyhealthbar.gameObject.transform.parent.gameObject.SetActive(false);

        }
    }

    public void Die(GameObject target)
    {
        // Hits after death call Die again; the death sequence runs only once.
        if (death)
            return;
        death = true;
        gameObject.transform.parent.GetChild(0).gameObject.GetComponent<MonsterFiringScript>().enabled = false;
        enemybody.enabled = false;
        enemybody.isTrigger = true;

        anim.SetBool("Die", true);
        head.isTrigger = true;
        if (gameObject.transform.parent.GetComponent<EnemyLook>() != null)
        {
            gameObject.transform.parent.GetComponent<EnemyLook>().enabled = false;
        }
        if (gameObject.transform.parent.GetComponent<ROBOAI>() != null)
        {
            gameObject.transform.parent.GetComponent<ROBOAI>().enabled = false;
        }
       // The guard above lets only the first lethal hit start this coroutine.
       StartCoroutine(enemydeadbody(target));
      
    }
    public IEnumerator enemydeadbody(GameObject enemy)
    {
        // The effect spawns 4 s after death and lasts 1 s; the enemy's parent is destroyed 6 s
        // after death.
        yield return new WaitForSeconds(4f);
        GameObject dead = Instantiate(Deadanimation, transform.position, transform.rotation);
        Destroy(dead, 1f);
        yield return new WaitForSeconds(2f);
        Destroy(enemy.transform.parent.gameObject);

    }



}
