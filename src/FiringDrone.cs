/*
 * Fires a raycast gun automatically at a fixed rate while ammo lasts, then reloads. Each frame,
 * Update does nothing while reloading, starts Reload when the magazine is empty, and otherwise
 * calls Shoot once the next allowed time has come. Shoot plays the flash and the sound and spends
 * one round. On a hit, it lowers the player's health bar by 0.2 if the hit object is named Player,
 * and it pushes any hit rigidbody against the surface normal.
 */
using System.Collections;
using UnityEngine;

public class FiringDrone : MonoBehaviour {
    public static FiringDrone instance;
    public float damage = 3f;
    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;
    public UnityEngine.ParticleSystem gunflash;
    UnityEngine.RaycastHit hit;
    private float nexttimetofire;
    public int maxammo = 25;
    private int currentammo;
    public bool isreloading;
    public float reloadtime = 1f;
    UnityEngine.AudioSource EnemyFireSounds;

    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
        currentammo = maxammo;

        EnemyFireSounds = GetComponent<UnityEngine.AudioSource>();
    }
    private void OnEnable()
    {
        // Disabling the object stops its coroutines, so a reload cut off that way would otherwise
        // leave isreloading stuck true.
        isreloading = false;
    }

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
        if(Time.time >= nexttimetofire)
        {
            // With Firerate 15, the next shot is allowed 1/15 s, about 0.067 s, later.
            nexttimetofire = Time.time + 1f / Firerate;
            Shoot();
        }
    }

    public void Shoot()
    {
         gunflash.Play();
         currentammo--;
         EnemyFireSounds.Play();

        if(Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
            if (hit.transform.name == "Player")
            {
                Health.instance.Playerhealthbar.Curvalue -= (0.2f);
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
         // The two waits add up to reloadtime; below 1 s the first one ends on the next frame.
         yield return new WaitForSeconds(reloadtime - 1f);
         yield return new WaitForSeconds(1f);
         currentammo = maxammo;
         isreloading = false;
     }
}
