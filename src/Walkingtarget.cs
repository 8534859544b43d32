/*
 * Keeps a target's health. A hit from a source whose name lacks "Player" that takes health to 0 or
 * below plays the death animation and turns the colliders into triggers. Six seconds later it
 * destroys the parent of the object passed to Die. Each frame it also sets "Walk" while Gunscript
 * reports that the player is shooting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Walkingtarget : MonoBehaviour
{
    public static Walkingtarget instance;
    public Animator anim;

    public SphereCollider head;
    CapsuleCollider enemybody;public float health = 60.0f;
    bool death;


    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
      enemybody = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Gunscript.instance.playershoot)
        {

            anim.SetBool("Walk", true);
        }
    }

    public void Takedamage(float amount, GameObject theEnemy)
    {
        health -= amount;
        // Damage is always subtracted, but a source whose name contains "Player" never causes
        // death, so health can keep falling below zero.
        if (health <= 0.0f && !theEnemy.name.Contains("Player"))
        {
            Die(theEnemy);
        }
    }

    public void Die(GameObject target)
    {
        // Hits after death call Die again; the death sequence runs only once.
        if (death)
            return;
        death = true;
        enemybody.enabled = false;
        enemybody.isTrigger = true;
        anim.SetBool("Die", true);
        head.isTrigger = true;
        StartCoroutine(enemydeadbody(target));
    }

    public IEnumerator enemydeadbody(GameObject enemy)
    {
        yield return new WaitForSeconds(6);
        // The object passed to Die needs a parent, because the parent's GameObject is what gets
        // destroyed.
        Destroy(enemy.transform.parent.gameObject);
    }
}
