/*
 * Runs an automatic gun that fires on its own at a fixed rate. Update spends ammo through Shoot,
 * which raycasts forward, pushes any rigidbody it hits and spawns a short-lived impact effect.
 * When ammo runs out, Update starts the Reload coroutine and switches the linked Sittingandstay
 * object to Sitting. Reload later calls Attack and refills the magazine. The isreloading flag
 * pauses firing while the coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShootSittingtarget : MonoBehaviour {

    public static ShootSittingtarget instance;
    public float damage = 10f;
    public float Range = 100f;

    public float impactforce = 30f;

    public float Firerate = 15f;
    float nexttimetofire;
    public ParticleSystem gunflash;
    public ParticleSystem gunflash2;
    public GameObject impacteffects;

    public int maxammo = 10;
    int currentammo;
    public float reloadtime = 1f;

    public bool isreloading;

    public Sittingandstay action;
    // Start is called before the first frame update
    void Start() {
        if (instance == null) {
            instance = this;
        }
        currentammo = maxammo;
    }

    /// <summary>
    /// Unity calls this on every enable, and before Start on the first one, so action must already
    /// be assigned here.
    /// </summary>
    void OnEnable() {

        isreloading = false;

        action.Attack();
    }

    // Update is called once per frame
    void Update() {



        if (isreloading)
            return;
        if (currentammo <= 0) {
            // Reload sets isreloading before its first yield, so the next Update returns early and
            // the coroutine is not started twice.
            StartCoroutine(Reload());

            action.Sitting();
            return;

        }


        if (Time.time >= nexttimetofire) {

            {
                // Shots are spaced 1/Firerate seconds apart, so the default 15 gives about 0.067 s
                // between shots, and no input is checked.
                nexttimetofire = Time.time + 1f / Firerate;
                Shoot();
            }



        }

    }

    public void Shoot() {


        gunflash.Play();
        gunflash2.Play();

        currentammo--;

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
        {
            Debug.Log(hit.transform.name);




            target target = hit.transform.GetComponent<target>();


            if (target != null)
            {

            }


            if (hit.rigidbody != null)
            {

                hit.rigidbody.AddForce(-hit.normal * impactforce);


            }

            GameObject impactgo = Instantiate(impacteffects, hit.point, Quaternion.LookRotation(hit.normal));
            Destroy(impactgo, 0.3f);
        }

    }


    IEnumerator Reload() {

        isreloading = true;
        Debug.Log("Reloading...");


        yield return new WaitForSeconds(reloadtime - 4);




        yield return new WaitForSeconds(4);
        action.Attack();

        currentammo = maxammo;
        isreloading = false;
    }



}
