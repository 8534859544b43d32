/*
 * Runs the player's hitscan pistol. Holding the fire button fires at Firerate while there is ammo,
 * and DeserteagleFunction fires a single shot on a tap. Each shot casts a ray from the camera and
 * damages every damage-taking component on the object it hits. A hit that leaves health in (0, 5]
 * adds a combo kill. Colliders tagged as heads deal extra damage to their parent. When ammo
 * reaches zero, Update starts Reload, and isreloading blocks all firing until the magazine is full
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DemoGun : MonoBehaviour
{
    /// <summary>
    /// Holds the first DemoGun to wake; later instances leave it unchanged.
    /// </summary>
    public static DemoGun instance;
    public float Range = 100f;
    public float impactforce = 30f;
    public float Firerate = 15f;
    public bool ShotDone = false;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public Animator Headshotanim;
    public Camera fpscam;
    public ParticleSystem gunflash;
    public GameObject impacteffects;
    public GameObject Boom;
    public RaycastHit hit;
    public bool playershoot;

    /// <summary>
    /// Earliest Time.time at which a held button may fire again.
    /// </summary>
    private float nexttimetofire;
    private int currentammo;
    public bool isreloading;
    private bool shootnow;
    public AudioSource FiringSound;
    public AudioSource ReloadSound;
    public Animator anim;

    public GameObject Deserteagle;
    public Animator deserteagleanim;



    
    private bool simplegunshoot = true;


    public float Skeletondamage = 5;
    public float RedEnemydamage = 10;
    public float monsterdamage = 10;


    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    }
    void Start()
    {
        currentammo = maxammo;
        shootnow = false;
    }
    /// <summary>
    /// Called on press. It lets Update fire repeatedly and also raises playershoot on the Gunscript
    /// singleton, which other scripts read.
    /// </summary>
    public void pointerdown()
    {
        shootnow = true;
        Gunscript.instance.playershoot = true;
    }
    public void pointerup()
    {
        shootnow = false;
    }
    /// <summary>
    /// Unity stops coroutines when the object is disabled, so a reload cut off mid-way would leave
    /// isreloading stuck without this reset.
    /// </summary>
    private void OnEnable()
    {
        isreloading = false;
    }
    /// <summary>
    /// Fires one shot when the Deserteagle object is active. It is not limited by the fire rate or
    /// by an ammo check.
    /// </summary>
    public void DeserteagleFunction()
    {
        if (Deserteagle.activeInHierarchy)
        {
            if (simplegunshoot && !isreloading)
            {
                playershoot = true;
                anim.Play("Gunshot", -1, 0f);
                FiringSound.Play();
                Shoot();
            }

        }
      
    }

   
    void Update()
    {
        // DeserteagleFunction does not check ammo, so the count can fall below zero; it is clamped
        // before the reload check.
        if (currentammo < 0)
        {
            currentammo = 0;
        }

        if (isreloading == true)
        {
            return;
        }
        // Reload is started only once, because the coroutine sets isreloading before its first
        // wait and later frames return above.
        if (currentammo <= 0)
        {
            StartCoroutine(Reload());
            return;
        }
        if (shootnow == true)

        {
            if(Time.time >= nexttimetofire)
            {
                // At Firerate 15, shots are spaced 1/15 ≈ 0.067 s apart, so a 10-round magazine
                // empties in about 0.6 s.
                nexttimetofire = Time.time + 1f / Firerate;
                Shoot();
            }
        }
     
    }

    void Shoot()
    {
     
        gunflash.Play();
        FiringSound.Play();
        playershoot = true;
        simplegunshoot = true;
        currentammo--;


        // Ray from the camera along its forward axis, up to Range units.
        if (Physics.Raycast(fpscam.transform.position, fpscam.transform.forward, out hit, Range))
        {
            target Target = hit.transform.GetComponent<target>();
            monstertarget monster = hit.transform.GetComponent<monstertarget>();
            Solidertarget Solider = hit.transform.GetComponent<Solidertarget>();
            Dronetarget Drone = hit.transform.GetComponent<Dronetarget>();
            tankdamage TankDamage = hit.transform.GetComponent<tankdamage>();
            DestroyBox destroy = hit.transform.GetComponent<DestroyBox>();
            LaserTarhet LAser = hit.transform.GetComponent<LaserTarhet>();
            RotateComunicationSystem Rotate = hit.transform.GetComponent<RotateComunicationSystem>();

            // Each component is checked on its own, so one hit can damage every kind present on
            // the object.
            if (Target != null)
            {
                Target.Takedamage(Skeletondamage, Target.gameObject);
                // Health is read after Takedamage. Only a hit that leaves health above 0 and at
                // most 5 counts toward Combokills; a hit that drops it to 0 or below does not.
                if (Target.health > 0 && Target.health <= 5)
                {
                    Shopmanager.instance.Combokills += 1;
              
                }
            }
            if (LAser != null)
            {
                LAser.Takedamage(10, LAser.gameObject);
            }
            if (Rotate != null)
            {
                Rotate.Takedamage(10, Rotate.gameObject);
            }
            if (destroy != null)
            {
                destroy.Takedamage(10, destroy.gameObject);
            }

            if (Drone != null)
            {

                Drone.Takedamage(10, Drone.gameObject);
                if (Drone.health > 0 && Drone.health <= 5)
                {
                    Shopmanager.instance.Combokills += 1;
             
                }
            }

            if (monster != null)
            {
                monster.Takedamage(monsterdamage, monster.gameObject);
                if (monster.health > 0 && monster.health <= 5)
                {
                    Shopmanager.instance.Combokills += 1;
               
                }
            }
            if (Solider != null)
            {

                Solider.Takedamage(RedEnemydamage, Solider.gameObject);
                if (Solider.health > 0 && Solider.health <= 5)
                {
                    Shopmanager.instance.Combokills += 1;
                    
                }

            }

            // Pushes the body into the surface, opposite the hit normal.
            if (hit.rigidbody != null)
            {
                hit.rigidbody.AddForce(-hit.normal * impactforce);
                ShotDone = true;
            }
            // No impact effect on an object named Player. Each effect is destroyed after 0.3 s.
            if (hit.collider.gameObject.name != "Player")
            {
                GameObject impactGO = Instantiate(impacteffects, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, .3f);
            }
            // A head collider passes damage to its parent: 50 to a target and 60 to a
            // Solidertarget. This comes on top of any body damage applied above. The collider must
            // have a parent transform.
            if (hit.collider.gameObject.tag == "Head")
            {

                if (hit.collider.transform.parent.GetComponent<target>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.parent.GetComponent<target>().Takedamage(50, hit.collider.transform.parent.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                 
                }

                if (hit.collider.transform.parent.GetComponent<Solidertarget>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.parent.GetComponent<Solidertarget>().Takedamage(60, hit.collider.transform.parent.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                   
                }
            }

            // A monster head deals 30 to the monstertarget on its parent.
            if (hit.collider.gameObject.tag == "MonsterHead" && hit.collider.transform.parent.GetComponent<monstertarget>() != null)
            {
                Headshotanim.SetBool("headshot", true);
                StartCoroutine(removeheadshot());
                hit.collider.transform.parent.GetComponent<monstertarget>().Takedamage(30, hit.collider.transform.parent.gameObject);
                Shopmanager.instance.Headshotstaken += 1;
            
            }
            // Hitting an Ally-tagged collider sets a flag on the Timer singleton.
            if (hit.collider.gameObject.tag == "Ally")
            {
                Timer.instance.CheckShootingAlly = true;
            }
           
            // A Monster-tagged hit lowers the monster health bar by 0.5, separately from any
            // Takedamage call.
            if (hit.collider.gameObject.tag == "Monster")
            {
                MonsterHealth.instance.MonsterHealthBar.Curvalue -= 0.5f;
            }
        }
    }
    /// <summary>
    /// Clears the headshot flag one second later. Overlapping headshots each start their own reset,
    /// so the earliest one ends the animation.
    /// </summary>
    IEnumerator removeheadshot()
    {
        yield return new WaitForSeconds(1f);
        Headshotanim.SetBool("headshot", false);
    }
    /// <summary>
    /// The reload lasts reloadtime in total, and the animation flag clears 0.25 s before the ammo
    /// refills. For example, with reloadtime 1 the animation stops at 0.75 s and the ammo refills
    /// at 1.0 s.
    /// </summary>
    IEnumerator Reload()
    {
        isreloading = true;
        ReloadSound.Play();
      
        Debug.Log("Reloading...");
        if (Deserteagle.activeInHierarchy)
        {
            deserteagleanim.SetBool("reload", true);
        }
      
        yield return new WaitForSeconds(reloadtime - .25f);
        if (Deserteagle.activeInHierarchy)
        {
            deserteagleanim.SetBool("reload", false);
        }
        yield return new WaitForSeconds(.25f);
        currentammo = maxammo;
        isreloading = false;
    }


   
   
}
