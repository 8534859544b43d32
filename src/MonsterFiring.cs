/*
 * Enemy gun that fires automatically once the tutorial is marked complete, at Firerate shots per
 * second, raycasting forward up to Range. Each shot spends a round, logs what it hit and takes 1
 * from the player's health bar when the hit object is named Player; hit rigidbodies get pushed. An
 * empty magazine starts Reload, which blocks firing for reloadtime seconds before refilling
 * maxammo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonsterFiring : MonoBehaviour
{
    public static MonsterFiring instance;
    public ParticleSystem gunflash;
    public ParticleSystem gunflash2;
    public RaycastHit hit;
    private float nexttimetofire;
    public float damage = 10f;
    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;

    private int currentammo;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public bool isreloading;

    public AudioSource EnemyFireSounds;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        currentammo = maxammo;
    }

    private void OnEnable()
    {
        // Coroutines stop when the object is disabled, so this clears a reload flag that would
        // otherwise stay set and block firing after re-enabling.
        isreloading = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isreloading)
        {
            return;
        }

        if (currentammo <= 0)
        {
            StartCoroutine(Reload());
            return;
        }

        if (Time.time >= nexttimetofire)
        {
            if(DialogueTrigger.instance.tutcompleted == true)
            {
                nexttimetofire = Time.time + 1f / Firerate;
                Shoot();
            }
        }
    }

    public void Shoot()
    {
        gunflash.Play();
        gunflash2.Play();

        currentammo--;

        EnemyFireSounds.Play();

        if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
            Debug.Log(hit.transform.name);
            if (hit.transform.name == "Player")
            {
                Health.instance.Playerhealthbar.Curvalue -= 1f;
            }
            if (hit.rigidbody != null)
            {

                hit.rigidbody.AddForce(-hit.normal * impactforce);
            }

        }

    }


    IEnumerator Reload()
    {
        isreloading = true;
        Debug.Log("Reloading...");
        // The two waits add up to reloadtime; with the default 1 the first wait is zero and the
        // whole reload takes one second.
        yield return new WaitForSeconds(reloadtime - 1f);
        yield return new WaitForSeconds(1f);

        currentammo = maxammo;
        isreloading = false;
    }
}
