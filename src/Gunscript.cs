/*
 * Turns UI input into weapon fire: pointerdown and pointerup switch held fire on and off, and
 * Update turns held fire into shots limited by Firerate, while the sniper, shotgun, desert eagle
 * and m9 buttons each fire single shots through their own handlers. Shoot spends one round and
 * casts a ray from the camera. It then applies damage, headshot feedback, combo and headshot
 * counts and effects, chosen by the target components and tags found on the hit object. Update
 * also refreshes the ammo text and starts the Reload coroutine when the magazine is empty or
 * reloadbtn has asked for it. While isreloading is set, no firing happens. Reload refills the
 * magazine from the reserve after reloadtime seconds, and also draws on the second reserve when S4
 * or QuasarGun is out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gunscript : MonoBehaviour
{
    /// <summary>
    /// Start sets this to the first instance that runs. pointerdown and SniperFunction write
    /// playershoot through it rather than through this, so with several instances they always
    /// update the first one.
    /// </summary>
    public static Gunscript instance;
	public GameObject Sniperbtn;
	public GameObject Explosioninslowmotion;
	/// <summary>
	/// Set to true when an extinguisher is hit; nothing in this class clears it.
	/// </summary>
	public bool Explodenow;
	public AudioSource sniperaudio;
    public Animator Headshotanim;
    public Camera fpscam;
	/// <summary>
	/// Set to true when the ray hits a collider tagged "turret"; nothing in this class clears it.
	/// </summary>
	public bool Destroyturret;
	public ParticleSystem gunflash;
    public GameObject impacteffects;
    public GameObject Boom;
    public AudioSource CarExplosionSounds;
    /// <summary>
    /// Every Raycast in Shoot overwrites this last ray result, and the damage checks that follow
    /// read it.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// Length of the shooting ray in world units.
    /// </summary>
    public float Range = 100f;
    /// <summary>
    /// This value is doubled when it is applied, so 30 pushes a hit rigidbody with a force of 60
    /// against the surface normal.
    /// </summary>
    public float impactforce = 30f;
    /// <summary>
    /// Shots per second for held fire; 15 gives a gap of 1/15, about 0.067 seconds, between shots.
    /// </summary>
    public float Firerate = 15f;
    /// <summary>
    /// Every shot path sets this to true; nothing in this class sets it back to false.
    /// </summary>
    public bool playershoot;
    /// <summary>
    /// The earliest Time.time at which held fire may shoot again.
    /// </summary>
    private float nexttimetofire;
    public GameObject Sniper;
	/// <summary>
	/// Rounds in the magazine. Shoot takes one per call, Update clamps negatives back to 0, and
	/// Reload resets it to maxammo.
	/// </summary>
	public int currentammo;
    public bool isreloading;
    /// <summary>
    /// Held-fire flag. pointerdown sets it; pointerup and an empty reserve clear it.
    /// </summary>
    private bool shootnow;
    public AudioSource FiringSound;
    public AudioSource ReloadSound;
    public int maxammo = 10;
    public float reloadtime = 1f;
    public Animator m4a2anim;
	public Animator shotgunanim;
	public Animator Brengunanim;
	public Animator deserteagleanim;
	public Animator m9anim;
	public Animator Defaultgunparentanim;
	public Animator m9parent;
	public Animator m4a2fireanim;
	public Animator Sniperanim;
    /// <summary>
    /// These per-weapon firing flags are set by pointerdown when their weapon is active and not
    /// reloading, and they decide which fire animation Update plays. Nothing here clears them, so
    /// once a flag is set, that weapon plays its animation on every held-fire shot while it is
    /// active.
    /// </summary>
    private bool brenfiring;
    private bool m4a1firing;
    private bool m4a2firing;
	private bool Deserteaglefiring;
    /// <summary>
    /// Gate checked by the sniper, shotgun, desert eagle and m9 handlers.
    /// </summary>
    private bool simplegunshoot = true;
    /// <summary>
    /// Enemy-tagged hits deal this to a root target component when no root Solidertarget exists.
    /// </summary>
    public float Skeletondamage = 5f;
	/// <summary>
	/// Damage to a root Solidertarget on an Enemy-tagged hit.
	/// </summary>
	public float RedEnemydamage = 10f;
	/// <summary>
	/// Damage to a monstertarget on the hit transform, dealt by any weapon.
	/// </summary>
	public float monsterdamage = 10f;
	/// <summary>
	/// Damage to a MonsterAItarget on the hit transform, dealt by any weapon.
	/// </summary>
	public float matdamage = 4f;
	/// <summary>
	/// Reserve that Reload draws from; Start may raise it from the saved "ammo" level.
	/// </summary>
	public int ammopack = 60;
    /// <summary>
    /// Second reserve, drawn on by Reload only while S4 or QuasarGun is out.
    /// </summary>
    public int ammopack2 = 60;
	public int maxfire;
    public Text ammopacktxt;
    public Text maxfiretxt;
    public Text ammopack2txt;
    public Text maxfire2txt;
	/// <summary>
	/// Passed to the root ZombieTarget when the ray hits a collider tagged ZombieBody;
	/// zombieheaddamage is used for ZombieHead.
	/// </summary>
	public int zombiedamage;
	public int zombieheaddamage;
    /// <summary>
    /// Reload request set by reloadbtn; Update starts the reload and clears it on the next frame.
    /// </summary>
    public bool Reloadation;

    /// <summary>
    /// Each secondary weapon pairs an Animator with a private flag that pointerdown sets, and
    /// Update plays that weapon's fire state while the flag is on.
    /// </summary>
    [Header("Secondary Weapon System")]
    public Animator S4;
    private bool S4Firing;

    public Animator QuasarGun;
    private bool QuasarGunFiring;

    public Animator flux;
    private bool fluxfiring;

    public Animator RocketLauncher;
    private bool Typhoonfiring;
	
    // Use this for initialization
    void Start()
    {
        // The first instance keeps the static slot; later instances leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
       

        // The magazine starts full.
        currentammo = maxammo;
        shootnow = false;
        // Saved "ammo" levels 1, 2 and 3 give reserves of 128, 220 and 300. Any other value,
        // including the default 0 when the key is missing, keeps the inspector value.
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
	
	// Update is called once per frame
	void Update()
	{
        // The text is refreshed every frame before the zero checks below, so those checks
        // overwrite it with "0" when a reserve is empty.
        ammopacktxt.text = ammopack.ToString();
        ammopack2txt.text = ammopack2.ToString();
        maxfiretxt.text = currentammo.ToString() + "/";
        maxfire2txt.text = currentammo.ToString() + "/";
        // An empty reserve stops held fire and blocks the tap weapons by clearing simplegunshoot
        // until the next successful Shoot sets it again. The second reserve counts only while S4
        // or QuasarGun, the weapons that draw on it, is out.
        if (ammopack <= 0)
        {
            shootnow = false;
            ammopacktxt.text = "0";
            maxfiretxt.text = "0/";
            simplegunshoot = false;
        }
        if (ammopack2 <= 0 && (S4.gameObject.activeInHierarchy || QuasarGun.gameObject.activeInHierarchy))
        {
            shootnow = false;
            ammopack2txt.text = "0";
            maxfire2txt.text = "0/";
            simplegunshoot = false;
        }

        // Tap weapons check only isreloading, not the magazine, so a shot can take currentammo to
        // -1; this resets it to 0 before the reload check.
        if (currentammo < 0)
        {
            currentammo = 0;
        }
        // Returning here also skips the sniper button toggle at the end, so the button keeps its
        // state for the whole reload.
        if (isreloading)
        {
            return;
        }
        
        // StartCoroutine runs Reload up to its first yield at once, so isreloading is already true
        // on the next frame and the check above stops a second reload from starting.
        if (currentammo <= 0 || Reloadation == true)
        {
            StartCoroutine(Reload());
            Reloadation = false;
            return;
        }

        // Held fire is limited by time. With Firerate 15, a shot at 2.000 s sets the next allowed
        // time to about 2.067 s, and frames in between do nothing.
        if (shootnow == true && Time.time >= nexttimetofire)
        {
            nexttimetofire = Time.time + 1f / Firerate;

            // Shoot runs before the animations. Each Play call with normalized time 0 on layer -1
            // restarts that weapon's fire state on every shot.
            Shoot();
            if (m4a2anim.gameObject.activeInHierarchy && m4a2firing == true)
            {
                m4a2fireanim.Play("m4a2firing", -1, 0f);
            }
            if (deserteagleanim.gameObject.activeInHierarchy && Deserteaglefiring == true)
            {
                Defaultgunparentanim.Play("DefaultgunFiring", -1, 0f);
            }
            if (Brengunanim.gameObject.activeInHierarchy && brenfiring == true)
            {
                Brengunanim.Play("Fire", -1, 0f);
            }
            if (S4.gameObject.activeInHierarchy && S4Firing == true)
            {
                S4.Play("Fire", -1, 0f);
            }
            if (QuasarGun.gameObject.activeInHierarchy && QuasarGunFiring == true)
            {
                QuasarGun.Play("Fire", -1, 0f);
            }
            if (flux.gameObject.activeInHierarchy && fluxfiring == true)
            {
                flux.Play("StartFire", -1, 0f);
            }
            if (RocketLauncher.gameObject.activeInHierarchy && Typhoonfiring == true)
            {
                RocketLauncher.Play("Fire", -1, 0f);
            }
        }


        // The sniper button is visible exactly when the Sniper object is active in the hierarchy.
        if (Sniper.activeInHierarchy)
        {
            Sniperbtn.SetActive(true);
        }
        else
        {
            Sniperbtn.SetActive(false);
        }
    }

    /// <summary>
    /// shootnow is set even during a reload. Update's isreloading return holds it back, and held
    /// fire resumes when the reload ends if the pointer is still down.
    /// </summary>
    public void pointerdown()
    {
        shootnow = true;
        instance.playershoot = true;
        sniperaudio.Stop();
        if (Brengunanim.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                brenfiring = true;
            }           
        }
        if (m4a2anim.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                m4a2firing = true;
            }
        }
        if (deserteagleanim.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                Deserteaglefiring = true;
            }
        }
        if (S4.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                S4Firing = true;
            }
        }
        if (QuasarGun.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                QuasarGunFiring = true;
            }
        }
        if (flux.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                fluxfiring = true;
            }
        }
        if (RocketLauncher.gameObject.activeInHierarchy)
        {
            if (!isreloading)
            {
                Typhoonfiring = true;
            }
        }
    }
    /// <summary>
    /// Fires one sniper shot only when the Sniper is active, the tap gate is open and no reload is
    /// running. Shoot plays FiringSound, and sniperaudio starts right after it.
    /// </summary>
    public void SniperFunction()
    {
        if (Sniper.activeInHierarchy == true)
        {
            if (simplegunshoot == true)
            {
                FiringSound.Stop();
                Sniperbtn.SetActive(true);
                if (!isreloading)
                {
                    Shoot();
                    instance.playershoot = true;
                    sniperaudio.Play();
                }
            }
           
        }
    }
    /// <summary>
    /// Clears held fire only; the per-weapon firing flags stay set.
    /// </summary>
    public void pointerup()
    {
        shootnow = false;
    }

    /// <summary>
    /// Coroutines stop when the object is deactivated, so a reload cut short by switching off would
    /// leave isreloading set. Clearing it here lets firing work again.
    /// </summary>
    void OnEnable()
    {
        isreloading = false;
        // The shared putawaysound instance is checked for null before it is called.
        if (putawaysound.ins != null)
        {
            putawaysound.ins.soundbydefault();
        }
    }

	/// <summary>
	/// Each tap that passes the gates starts its own delayed shot, and nothing here limits how
	/// often. Taps 0.1 seconds apart therefore each spend a round.
	/// </summary>
	public void shotGunFunction()
	{
        if (shotgunanim.gameObject.activeInHierarchy)
        {
            FiringSound.Stop();
            if (simplegunshoot == true)
            {
                if (!isreloading)
                {
                    sniperaudio.Play();
                    StartCoroutine(shotguntime());
                }
            }
        }
	}
	/// <summary>
	/// A single shot: the tap gate and the reload flag are checked, FiringSound plays, then Shoot
	/// plays it again and sniperaudio is stopped.
	/// </summary>
	public void DeserteagleFunction()
	{
        if (deserteagleanim.gameObject.activeInHierarchy)
        {
            if (simplegunshoot == true)
            {
                if (!isreloading)
                {
                    playershoot = true;
                    FiringSound.Play();
                    Shoot();
                    sniperaudio.Stop();
                }
            }
        }
	}
    /// <summary>
    /// Same as DeserteagleFunction, and it also restarts the Gunshot state on the m9 parent
    /// animator.
    /// </summary>
    public void m9Function()
    {
        if (m9anim.gameObject.activeInHierarchy)
        {
            if (simplegunshoot == true)
            {
                if (!isreloading)
                {
                    playershoot = true;
                    FiringSound.Play();
                    Shoot();
                    m9parent.Play("Gunshot", -1, 0f);
                    sniperaudio.Stop();
                }
            }
        }
    }

    /// <summary>
    /// The fire animation starts at once and the ray is cast 0.25 seconds later. isreloading is not
    /// checked again after the wait.
    /// </summary>
    private IEnumerator shotguntime()
	{
		shotgunanim.Play ("Hands|Remington 870_Fire", -1, 0f);
		playershoot = true;
		yield return new WaitForSeconds (0.25f);
		Shoot ();

    }

	/// <summary>
	/// The round is spent before the raycast, so misses also empty the magazine.
	/// </summary>
	private void Shoot()
	{
			gunflash.Play();
			FiringSound.Play();
			playershoot = true;
			simplegunshoot = true;
		    currentammo--;
		// The ray starts at the camera and points along its forward axis for Range units; a miss
		// skips all hit handling.
		if (Physics.Raycast(fpscam.transform.position, fpscam.transform.forward, out hit, Range))
		{
			// target and Solidertarget are looked up on the root object, while the other
			// components come from hit.transform. That is the transform of the hit rigidbody when
			// there is one, otherwise the transform of the collider.
			target target = hit.transform.root.GetComponent<target>();

			monstertarget monster = hit.transform.GetComponent<monstertarget>();

			MonsterAItarget monster2 = hit.transform.GetComponent<MonsterAItarget>();
			Solidertarget solider = hit.collider.transform.root.GetComponent<Solidertarget>();

            Dronetarget drone = hit.transform.GetComponent<Dronetarget>();
            tankdamage tank = hit.transform.GetComponent<tankdamage>();


			DestroyBox destroybox = hit.transform.GetComponent<DestroyBox>();

			LaserTarhet laser = hit.transform.GetComponent<LaserTarhet>();

			RotateComunicationSystem commusystem = hit.transform.GetComponent<RotateComunicationSystem>();

            // The root is expected to carry a ZombieTarget. A combo is counted when its health
            // after the hit lies in the range from just above 0 up to 10, and the blood effect is
            // removed after 1 second.
            if (hit.collider.gameObject.tag == "ZombieBody")
            {
                hit.collider.transform.root.GetComponent<ZombieTarget>().Takedamage(zombiedamage, hit.collider.transform.root.GetComponent<ZombieTarget>().gameObject);
                GameObject bloodbodyeffect = Instantiate(bloodEffects.instance.Bloodeffect, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(bloodbodyeffect, 1f);
                if (hit.collider.transform.root.GetComponent<ZombieTarget>().health > 0 && hit.collider.transform.root.GetComponent<ZombieTarget>().health <= 10)
                {
                    Shopmanager.instance.Combokills += 1;
                }
            }
            // These three take a fixed 10 damage from any weapon.
            if (laser != null)
            {
                laser.Takedamage(10f, laser.gameObject);
            }
            if (commusystem != null)
            {
                commusystem.Takedamage(10f, commusystem.gameObject);
            }
            if (destroybox != null)
            {
                destroybox.Takedamage(10f, destroybox.gameObject);
            }
            // Tanks take damage only from the sniper, 10 per shot, and a combo is counted when
            // their health is then above 0 and at most 5.
            if (Sniper.activeInHierarchy == true)
            {
                if (tank != null)
                {
                    tank.Takedamage(10f, tank.gameObject);
                }
                if (tank != null)
                {
                    if (tank.health > 0 && tank.health <= 5)
                    {
                        Shopmanager.instance.Combokills += 1;
                    }
                }
            }
			// Any weapon deals 10 to a drone. The sniper block below adds 60 more and always
			// counts a combo, so one sniper hit deals 70.
			if (drone != null)
			{
                drone.Takedamage (10f, drone.gameObject);
				if (drone.health > 0 && drone.health <= 5) {
					Shopmanager.instance.Combokills += 1;
				}
			}
			if (drone != null && Sniper.activeInHierarchy == true)
			{
				drone.Takedamage (60f, drone.gameObject);
				Shopmanager.instance.Combokills += 1;
				playershoot = true;
			}
			// Any weapon deals monsterdamage here, and the sniper block below adds 20. With the
			// default of 10, a sniper hit deals 30.
			if (monster != null)
			{
                monster.Takedamage(monsterdamage, monster.gameObject);
				if (monster.health > 0 && monster.health <= 5) {
					Shopmanager.instance.Combokills += 1;
				}
			}
			if (monster2 != null)
			{
                monster2.Takedamage(matdamage, monster2.gameObject);
				if (monster2.health > 0 && monster2.health <= 5) {
					Shopmanager.instance.Combokills += 1;
				}
			}
			// On Enemy tags, a root Solidertarget takes precedence over target, so an object with
			// both takes only RedEnemydamage here.
			if (hit.collider.gameObject.tag == "Enemy")
			{
                if (hit.transform.root.gameObject.GetComponent<Solidertarget>() != null)
                {
                    hit.collider.transform.root.GetComponent<Solidertarget>().Takedamage(RedEnemydamage, hit.collider.transform.root.GetComponent<Solidertarget>().gameObject);
					if (hit.collider.transform.root.GetComponent<Solidertarget>().health > 0 && hit.collider.transform.root.GetComponent<Solidertarget>().health <= 5) {
						Shopmanager.instance.Combokills += 1;
					}
                }
                else if (target != null)
                {
                    target.Takedamage(Skeletondamage, target.gameObject);
					if (target.health > 0 && target.health <= 5) {
						Shopmanager.instance.Combokills += 1;
					}
                }
                else
                {
                    Debug.Log("NO SD");
                }
			}
			// These sniper bonuses apply whatever the tag. An Enemy-tagged skeleton hit by the
			// sniper takes Skeletondamage 5 plus 50, which is 55.
			if (target != null && Sniper.activeInHierarchy == true)
			{
				target.Takedamage(50f, target.gameObject);
				Shopmanager.instance.Combokills += 1;
				playershoot = true;
			}
			if (monster != null && Sniper.activeInHierarchy == true)
			{
                monster.Takedamage(20f, monster.gameObject);
				Shopmanager.instance.Combokills += 1;
				playershoot = true;
			}
            if (monster2 != null && Sniper.activeInHierarchy == true)
			{
                monster2.Takedamage(20f, monster2.gameObject);
				Shopmanager.instance.Combokills += 1;
				playershoot = true;
			}
            if (solider != null && Sniper.activeInHierarchy == true)
            {
                solider.Takedamage(30f, solider.gameObject);
                Shopmanager.instance.Combokills += 1;
                playershoot = true;
            }
            // The force points against the surface normal, into the hit object.
            if (hit.rigidbody != null)
			{
                hit.rigidbody.AddForce(-hit.normal * impactforce * 2f);
            }
            // The player and zombie parts get no spark impact; zombie hits spawn blood instead.
            if (hit.collider.gameObject.name != "Player")
            {
                if (hit.collider.gameObject.tag != "ZombieBody" && hit.collider.gameObject.tag != "ZombieHead")
                {
                    GameObject impactGO = Instantiate(impacteffects, hit.point, Quaternion.LookRotation(hit.normal));
                    Destroy(impactGO, 0.3f);
                }
            }
            // Up to three headshot paths can run on one hit. If the collider's parent is the root
            // and carries target, both the parent check and the root check pass. That deals 50 +
            // 60 = 110, counts two headshots and starts two reset timers.
            if (hit.collider.gameObject.tag == "Head")
            {
                // Each headshot path starts its own one-second timer that clears the animator
                // flag. A second headshot inside that second has its flag cleared early by the
                // first timer.
                if(hit.collider.transform.parent.GetComponent<target>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.parent.GetComponent<target>().Takedamage(50f, hit.collider.transform.parent.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                }
                if (hit.collider.transform.root.GetComponent<Solidertarget>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.root.GetComponent<Solidertarget>().Takedamage(60f, hit.collider.transform.root.GetComponent<Solidertarget>().gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                }
                if (target != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                    StartCoroutine(removeheadshot());
                    target.Takedamage(60f, target.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                }
            }
            // These damage the parent's monster components, separately from the hit.transform
            // lookups above, so a head collider can be hit by both.
            if (hit.collider.gameObject.tag == "MonsterHead")
            {
                if (hit.collider.transform.parent.GetComponent<monstertarget>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.parent.GetComponent<monstertarget>().Takedamage(30f, hit.collider.transform.parent.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                }
                if (hit.collider.transform.parent.GetComponent<MonsterAItarget>() != null)
                {
                    Headshotanim.SetBool("headshot", true);
                    Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                    StartCoroutine(removeheadshot());
                    hit.collider.transform.parent.GetComponent<MonsterAItarget>().Takedamage(30f, hit.collider.transform.parent.gameObject);
                    Shopmanager.instance.Headshotstaken += 1;
                }
            }
            // Zombie headshots take zombieheaddamage from the root ZombieTarget, and the blood
            // effect is removed after 0.3 seconds.
            if (hit.collider.gameObject.tag == "ZombieHead")
            {
                Headshotanim.SetBool("headshot", true);
                Headshotanim.gameObject.GetComponent<AudioSource>().Play();
                GameObject bloodheadeffect = Instantiate(bloodEffects.instance.Bloodeffect, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(bloodheadeffect, 0.3f);
                StartCoroutine(removeheadshot());
                hit.collider.transform.root.GetComponent<ZombieTarget>().Takedamage(zombieheaddamage, hit.collider.transform.root.GetComponent<ZombieTarget>().gameObject);
                Shopmanager.instance.Headshotstaken += 1;
            }
            // Shooting an ally only raises a flag on the Timer instance.
            if (hit.collider.gameObject.tag == "Ally")
            {
                Timer.instance.CheckShootingAlly = true;
            }
            // Each hit on a Monster-tagged collider takes 0.5 from the shared monster health bar.
            if (hit.collider.gameObject.tag == "Monster")
            {
                MonsterHealth.instance.MonsterHealthBar.Curvalue -= 0.5f;

            }
			// Extinguisher: slow motion and explosions, its child capsule collider is enabled just
			// before the object is destroyed, and the hint is hidden while an active "hint" object
			// is left; FindGameObjectWithTag returns null after that.
			if (hit.collider.gameObject.tag == "extinguisher")
			{
				TimeManager.instance.DoSlowMotion();
				// Boom spawns at this component's own position, while the explosion clone spawns
				// at the extinguisher and is removed after 4 seconds.
				Instantiate(Boom, this.transform.position,this.transform.rotation);
				Explodenow = true;
				GameObject ExplosionClone = Instantiate(Explosioninslowmotion,hit.collider.gameObject.transform.position,Quaternion.identity);
                hit.collider.gameObject.GetComponentInChildren<CapsuleCollider>().enabled = true;
				Destroy(hit.collider.gameObject, 0.03f);
				Destroy(ExplosionClone, 4);
				if (GameObject.FindGameObjectWithTag ("hint") != null)
					GameObject.FindGameObjectWithTag ("hint").SetActive (false);
			}
			// Only the flag is set; the turret itself is left alone.
			if (hit.collider.gameObject.tag == "turret")
			{
				Destroyturret = true;
			}
			// Every Vehicle-tagged collider drains the one shared vehicle health bar by 5, so a
			// bar starting at 100 would take 20 hits. This impact effect comes in addition to the
			// general one spawned earlier.
			if (hit.collider.gameObject.tag == "Vehicle")
			{
                VehicleDamage.instance.vehiclehealth.Curvalue -= 5f;
				GameObject impactGO = Instantiate (impacteffects, hit.point, Quaternion.LookRotation (hit.normal));
				Destroy (impactGO, 0.3f);
				if (VehicleDamage.instance.vehiclehealth.Curvalue <= 0)
				{
					CarExplosionSounds.Play ();
					Destroy (hit.collider.gameObject, 0.03f);
					// The delayed Destroy leaves the object in place for this frame, so its
					// position can still be read for the explosion.
					GameObject ExplosionGO = Instantiate (Explosioninslowmotion, hit.collider.gameObject.transform.position, Quaternion.identity);
					Destroy (ExplosionGO, 4);
					if (GameObject.FindGameObjectWithTag ("hint") != null)
						GameObject.FindGameObjectWithTag ("hint").SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Clears the headshot flag one second after it was set.
	/// </summary>
	IEnumerator removeheadshot()
	{
        yield return new WaitForSeconds(1f);
        Headshotanim.SetBool("headshot", false);
    }
	/// <summary>
	/// isreloading is set before the first yield, so Update stops firing from the same frame the
	/// reload starts.
	/// </summary>
	public IEnumerator Reload()
	{
        isreloading = true;
        
        ReloadSound.Play();
        if (m4a2anim.gameObject.activeInHierarchy)
        {
            m4a2anim.SetBool("reload", true);
        }
		if (shotgunanim.gameObject.activeInHierarchy) 
		{
			shotgunanim.SetBool ("Reload", true);
		}
		if (Brengunanim.gameObject.activeInHierarchy) 
		{
			Brengunanim.SetBool ("Reload", true);
		}
		if (deserteagleanim.gameObject.activeInHierarchy)
		{
			deserteagleanim.SetBool ("reload", true);
		}
		if (m9anim.gameObject.activeInHierarchy)
		{
			m9anim.SetBool ("reload", true);
		}
		if (Sniper.activeInHierarchy)
		{
			Sniperanim.SetBool ("reload", true);
		}
        if (S4.gameObject.activeInHierarchy)
        {
            S4.SetBool("reload", true);

        }
        if (QuasarGun.gameObject.activeInHierarchy)
        {
            QuasarGun.SetBool("reload", true);

        }
        if (flux.gameObject.activeInHierarchy)
        {
            flux.SetBool("reload", true);

        }
        if (RocketLauncher.gameObject.activeInHierarchy)
        {
            RocketLauncher.SetBool("reload", true);

        }
        // Weapons are checked again after the wait, so a weapon switched out during the reload
        // keeps the reload flag that was set on it.
        yield return new WaitForSeconds(reloadtime);
        if (m4a2anim.gameObject.activeInHierarchy)
        {
            m4a2anim.SetBool("reload", false);
        }
       
        if (shotgunanim.gameObject.activeInHierarchy) 
		{
			shotgunanim.SetBool ("Reload", false);
		}
		if (Brengunanim.gameObject.activeInHierarchy) 
		{
			Brengunanim.SetBool ("Reload", false);
		}
		if (deserteagleanim.gameObject.activeInHierarchy)
		{
			deserteagleanim.SetBool ("reload", false);
		}
		if (m9anim.gameObject.activeInHierarchy)
		{
			m9anim.SetBool ("reload", false);
		}
		if (Sniper.activeInHierarchy)
		{
			Sniperanim.SetBool ("reload", false);
		}
        if (S4.gameObject.activeInHierarchy)
        {
            S4.SetBool("reload", false);

        }
        if (QuasarGun.gameObject.activeInHierarchy)
        {
            QuasarGun.SetBool("reload", false);
        }
        if (flux.gameObject.activeInHierarchy)
        {
            flux.SetBool("reload", false);
        }
        if (RocketLauncher.gameObject.activeInHierarchy)
        {
            RocketLauncher.SetBool("reload", false);
        }

        // Waits one more frame before the ammo math.
        yield return new WaitForSeconds(0f);
        // Only the rounds spent leave the reserve. With maxammo 10 and currentammo 3, 7 rounds are
        // taken, so a reserve of 60 becomes 53 and the magazine becomes 10.
        int reduceammo = maxammo - currentammo;
        ammopack = ammopack - reduceammo;
        currentammo = maxammo;
        ammopacktxt.text = ammopack.ToString();


        // With S4 or QuasarGun out, the same count is also taken from the second reserve, so both
        // reserves go down.
        if (S4.gameObject.activeInHierarchy || QuasarGun.gameObject.activeInHierarchy)
        {
            ammopack2 = ammopack2 - reduceammo;
            currentammo = maxammo;
            ammopack2txt.text = ammopack2.ToString();

        }

        isreloading = false;
    }
    /// <summary>
    /// A full magazine ignores the request; otherwise Update starts the reload on its next frame.
    /// </summary>
    public void reloadbtn()
    {
        if (currentammo < maxammo)
        {
            Reloadation = true;
        }
    }
}
