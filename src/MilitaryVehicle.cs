/*
 * Fires a vehicle gun in step with the player: whenever Gunscript reports the player shooting, it
 * shoots at Firerate, raycasting forward up to Range. Each shot uses one round; at zero rounds
 * Update starts Reload and skips firing until it ends. A hit on an object named Player takes 0.4
 * from the player's health bar, a hit with a target component takes damage, and a hit rigidbody is
 * pushed along the ray.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MilitaryVehicle : MonoBehaviour
{
    public static MilitaryVehicle instance;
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

    public AudioSource VehicleShootSound;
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
        // Unity stops coroutines when the object is disabled, so a reload cut short would leave
        // this flag set and block firing; clearing it lets Update start a fresh reload.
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

        if(Time.time >= nexttimetofire)
        {
            if(Gunscript.instance != null)
            {
                if (Gunscript.instance.playershoot)
                {
                    // With Firerate 15 the next shot is allowed 1/15 ≈ 0.067 s later, so a full
                    // magazine of 10 empties in about 0.6 s.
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
        VehicleShootSound.Play();

        currentammo--;

        if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
            target target = hit.transform.GetComponent<target>();
            if(hit.transform.name == "Player")
            {
                Health.instance.Playerhealthbar.Curvalue -= 0.4f;
            }
            if (target != null)
            {
                target.Takedamage(damage, target.gameObject);
            }
            if (hit.rigidbody != null)
            {

                hit.rigidbody.AddForce(-hit.normal * impactforce);
            }

        }

    }


    IEnumerator Reload()
    {
        // Set before the first yield, so Update returns early on later frames and never starts a
        // second reload.
        isreloading = true;
        yield return new WaitForSeconds(reloadtime - 1f);
        yield return new WaitForSeconds(1f);

        currentammo = maxammo;
        isreloading = false;
    }
}
