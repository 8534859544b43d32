/*
 * Tracks a zombie's health. When a hit from a source whose name lacks "Player" takes health to 0
 * or below, it runs a death sequence once: it plays the fall sound, sets fixed descendants to
 * "Untagged", and stops the animator, navigation and ZombieLook. It then starts the dead
 * animation, hides child 0 after three seconds and destroys the object after five. Awake caches
 * the AudioSource that Die plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class ZombieTarget : MonoBehaviour
{

    public static ZombieTarget instance;
    public bool death;
    public Animator anim;
    public Animator deadanim;
    AudioSource ZombieFall;
    public float health = 60.0f;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        ZombieFall = GetComponent<AudioSource>();

    }


    public void Takedamage(float amount,GameObject theEnemy)
    {
        health -= amount;
        if (health<=0.0f)
        {
            if (!theEnemy.name.Contains("Player"))
            {
                Die(theEnemy);
            }


            // Root motion is turned on for any hit at 0 or below, including hits from a "Player"
            // source that skip Die.
            anim.applyRootMotion = true;
        }
    }

    public void Die(GameObject target)
    {
        // Hits after death call Die again; the death sequence runs only once.
        if (death)
            return;
        death = true;
        StartCoroutine(TurnOffthecollisions());
        ZombieFall.Play();
        // These fixed child paths rely on the exact hierarchy order; once they are untagged,
        // searches by tag no longer find these parts.
        this.gameObject.transform.GetChild(0).gameObject.tag = "Untagged";
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";

        gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.tag = "Untagged";
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";

        gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";
        gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";

        gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.tag = "Untagged";
        // The 5-second delay is longer than the 3-second coroutine, so child 0 is hidden before
        // the object is removed.
        Destroy(gameObject, 5);
        anim.enabled = false;
        // The animator's own object must hold both a NavMeshAgent and a ZombieLook, since both are
        // fetched from it and disabled.
        anim.gameObject.GetComponent<NavMeshAgent>().enabled = false;
        anim.gameObject.GetComponent<ZombieLook>().enabled = false;
        deadanim.SetBool("isdead", true);
    }


    IEnumerator TurnOffthecollisions()
    {
        yield return new WaitForSeconds(3);
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
