/*
 * Tracks an enemy's health: Takedamage lowers it and mirrors it on a health bar, and at zero or
 * below hides the bar and, unless the passed object's name contains Player, calls Die. Die
 * disables the enemy's firing, colliders and AI and plays the death animation, then enemydeadbody
 * spawns a death effect and removes the enemy's parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonsterAItarget : MonoBehaviour
{
    public static MonsterAItarget instance;
    public Animator anim;
    private CapsuleCollider enemybody;
    public SphereCollider head;
    public GameObject Deadanimation;
    public Image Enemyhealthbar;
    public float health = 60.0f;
    bool death;


    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }

    }

    void Start()
    {
        enemybody = GetComponent<CapsuleCollider>();
    }

    public void Takedamage(float amount, GameObject theEnemy)
    {



        health -= amount;
        // Fill is health divided by 100: starting at 60 and taking 20 damage gives 40, so the bar
        // reads 0.4.
        Enemyhealthbar.fillAmount = health / 100f;
        if (health <= 0)
        {
            if(!theEnemy.name.Contains("Player"))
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
        // Expects the parent's first child to carry a MonsterFiringScript; this line throws
        // otherwise.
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
        // The guard above lets only the first lethal hit start the removal coroutine.
        StartCoroutine(enemydeadbody(target));

    }
    public IEnumerator enemydeadbody(GameObject enemy)
    {
        // The death effect appears 2.3 s after death and lives 1 s; the enemy's parent is
        // destroyed at 3.3 s.
        yield return new WaitForSeconds(2.3f);
        GameObject dead = Instantiate(Deadanimation, transform.position, transform.rotation);
        Destroy(dead, 1f);
        yield return new WaitForSeconds(1f);
        Destroy(enemy.transform.parent.gameObject);

    }



}
