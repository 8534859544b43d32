/*
 * Makes an enemy fire on its own whenever it is not reloading. It shoots at Firerate shots per
 * second until the magazine is empty, then reloads for reloadtime plus one second. Each shot plays
 * both flashes and the sound. It also casts a ray along this object's forward axis, which lowers
 * the player health bar when it hits the object named Player and pushes any rigidbody it hits.
 * When a reload ends, it calls action.Attack if an action is assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyFiring : MonoBehaviour
{
    public static EnemyFiring instance;
    public float damage = 10f;
    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public ParticleSystem gunflash;
    public ParticleSystem gunflash2;

    public RaycastHit hit;

    float nexttimetofire;
    int currentammo;
    public bool isreloading;
    public Actions action;

    AudioSource EnemyFireSounds;
    void Start()
    {
        // The singleton is set in Start, so it is not available to other scripts' Awake.
        if (instance == null)
        {
            instance = this;
        }
        currentammo = maxammo;
        EnemyFireSounds = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Disabling the object stops the Reload coroutine, and this reset keeps the enemy from staying
    /// stuck in reload.
    /// </summary>
    private void OnEnable()
    {
        isreloading = false;
    }

      

    void Update()
    {
      
        if (isreloading == true)
        {
            return;
        }
        if (currentammo <= 0)
        {
            StartCoroutine(Reload());
            return;
        }

        // Example: with Firerate 15 and maxammo 10, ten shots land 1/15 s apart over about 0.6 s.
        // A reload with reloadtime 1 then takes 2 s.
        if (Time.time >= nexttimetofire)
        {
            nexttimetofire = Time.time + 1f / Firerate;
            Shoot();
  
        }
     
    }

    public void Shoot()
    {
        {
            gunflash.Play();
            gunflash2.Play();
            currentammo--;
           
            EnemyFireSounds.Play();

            if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
            {
                // The player is matched by object name, not by tag.
                if (hit.transform.name == "Player")
                {
                    Health.instance.Playerhealthbar.Curvalue -= 0.4f;
                }

                if (hit.rigidbody != null)
                {
                    hit.rigidbody.AddForce(-hit.normal * impactforce);
                }
            }
        }
    }
    IEnumerator Reload()
    {
        isreloading = true;
        yield return new WaitForSeconds(reloadtime);
        yield return new WaitForSeconds(1f);
        // Attack runs before the magazine refills.
        if (action != null)
        {
            action.Attack();
        }
        currentammo = maxammo;
        isreloading = false;
    }
}
