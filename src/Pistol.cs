/*
 * Runs a hitscan pistol with a magazine (currentammo) and a reserve (ammopack). PistolFunction,
 * called from outside, fires a round and casts a ray from the camera. Update refreshes the ammo
 * labels every frame and starts the Reload coroutine once the magazine is empty and the reserve is
 * not. The isreloading flag is shared by all three and blocks both firing and a second reload
 * while one runs.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Pistol : MonoBehaviour

{

    public Animator Headshotanim;

    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public int ammopack = 60;
    public Camera fpscam;
   public ParticleSystem gunflash;
    public RaycastHit hit;
    float nexttimetofire = 0f;
    int currentammo;
    public bool isreloading;
    public AudioSource FiringSound;
    public AudioSource ReloadSound;
    public int maxfire;
    public Text ammopacktxt;
    public Text maxfiretxt;
    public GameObject Pistolgun;
   public Animator Gunanim;

 


    // Use this for initialization
    void Start()
    {

      
        currentammo = maxammo;

        // A saved ammo level of 1, 2 or 3 sets the reserve to 128, 220 or 300; any other value
        // keeps the Inspector value.
        if (PlayerPrefs.GetInt("ammo", 0) == 1)
        {
            ammopack = 128;
            ammopacktxt.text = ammopack.ToString();
        }
        if (PlayerPrefs.GetInt("ammo", 0) == 2)
        {
            ammopack = 220;
            ammopacktxt.text = ammopack.ToString();
        }
        if (PlayerPrefs.GetInt("ammo", 0) == 3)
        {
            ammopack = 300;
            ammopacktxt.text = ammopack.ToString();
        }




    }
    public void pointerdown()
    {
       

    }

    public void pointerup()
    {
        
    }
    /// <summary>
    /// Disabling the object stops its coroutines, so a Reload cut short would leave isreloading
    /// true; clearing it here lets the gun fire again.
    /// </summary>
    void OnEnable()
    {
        isreloading = false;
    }
    public void PistolFunction()
    {
       

        // Firing needs the gun active, not reloading and a round in the magazine.
        if (Pistolgun.activeInHierarchy && !isreloading && currentammo > 0)
        {
            FiringSound.Play();

            Gunanim.Play("PistolZombie", -1, 0f);
            // The last round leaves the magazine at zero; Update then starts the reload.
            currentammo--;
            gunflash.Play();
            Shoot();
        }

    }
    void Update()
    {

        ammopacktxt.text = ammopack.ToString();
        maxfiretxt.text = currentammo + "/";
      

        // With the reserve empty, both labels read zero, overriding the counts written just above.
        if (ammopack <= 0)
        {
            ammopacktxt.text = "0";
            maxfiretxt.text = "0/";
        }
        if (currentammo < 0)
        {
            currentammo = 0;
            
        }
        if (isreloading) // this allows the player not to reload when he is reloading
        {
            return;
        }

        // An empty magazine starts the reload automatically while the reserve has ammo; Reload
        // sets isreloading first, so it starts only once.
        if (currentammo <= 0 && ammopack > 0)
        {
            StartCoroutine(Reload());
            return;
        }

    }
   
    void Shoot()
    {



        // The result is kept in the public hit field; only the name of an object within Range
        // units is logged.
        if (Physics.Raycast(fpscam.transform.position, fpscam.transform.forward, out hit, Range))
        {
            Debug.Log(hit.transform.gameObject.name);
          

            
           

        }
    }
   

        IEnumerator removeheadshot()
    {
        yield return new WaitForSeconds(1f);
        Headshotanim.SetBool("headshot", false);
    }
    public IEnumerator Reload()
    {
        // The flag is set before any wait, so Update sees it on the next frame and does not start
        // a second reload.
        isreloading = true;
        ReloadSound.Play();
       
        if (Pistolgun.activeInHierarchy)
        {
            Pistolgun.GetComponent<Animator>().SetBool("reload", true);

        }
       
        // The reserve drops by maxfire, while the magazine below is refilled to maxammo.
        ammopack = ammopack - maxfire;
        ammopacktxt.text = ammopack.ToString();


        // The animation flag clears 0.25 s before the refill: with a reloadtime of 1, that is 0.75
        // s and then 0.25 s.
        yield return new WaitForSeconds(reloadtime - 0.25f);
        if (Pistolgun.activeInHierarchy)
        {
            Pistolgun.GetComponent<Animator>().SetBool("reload", false);
        }
        yield return new WaitForSeconds(0.25f);






        currentammo = maxammo;
        isreloading = false;
    }

}
