/*
 * Enemy gun that returns fire only while the player is shooting: on each frame Gunscript's shoot
 * flag is set and the cooldown has passed, it fires a forward raycast, spends a round, plays its
 * own AudioSource and takes 1 from the player's health bar on a hit named Player. MonsterAItarget
 * and monstertarget disable this component when their enemy dies. An empty magazine triggers a
 * reload that pauses firing for reloadtime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonsterFiringScript : MonoBehaviour
{
    public static MonsterFiringScript instance;
    public ParticleSystem gunflash;
    public ParticleSystem gunflash2;
    public RaycastHit hit;
    private float nexttimetofire;
    AudioSource EnemyFireSounds;
    public float damage = 15f;
    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;

    private int currentammo;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public bool isreloading;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        currentammo = maxammo;

        // The AudioSource must sit on this same object; Shoot uses it without a null check.
        EnemyFireSounds = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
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

        // Nothing fires while no Gunscript instance exists.
        if( Gunscript.instance != null)
        {
            if (Time.time >= nexttimetofire)
            {
                if (Gunscript.instance.playershoot == true)
                {
                    nexttimetofire = Time.time + 1f / Firerate;
                    Shoot();
                }
            }
        }
    }

    public void Shoot()
    {
        gunflash.Play();
        gunflash2.Play();

        currentammo--;

        // Shoot is public, so this check keeps the sound silent for calls made while the player is
        // not shooting.
        if (Gunscript.instance.playershoot == true)
        {
            EnemyFireSounds.Play();
        }

        if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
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
        yield return new WaitForSeconds(reloadtime-1f);
        yield return new WaitForSeconds(1f);

        currentammo = maxammo;
        isreloading = false;
    }
}
