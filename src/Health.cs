/*
 * Reads the player health bar every frame and maps Curvalue to feedback: two one-time damage
 * indicator bands, a low-health image and text, and animator states. At zero it also plays the
 * death animation, starts a delayed mission-failed sound and shows the game over panel one second
 * later unless the level is completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    public static Health instance;
	public AudioSource LoopSound;

	public Stat Playerhealthbar;

	public GameObject healthimg;

	public Animator healthanim;
    public GameObject Healthstxt;

    public GameObject gameoverpanel;
    public Animator anim;

    public AudioSource MissionFailedSound;
    bool playaudio;

    public Animator DeadAnim;
    public GameObject DamagePoint;
    bool firstBandShown;
    bool secondBandShown;
    /// <summary>
    /// The instance is set in Awake, so other scripts can reach it from their Start; the first
    /// instance keeps the slot.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Use this for initialization
    void Start ()
	{
		Playerhealthbar.Initialize();
        
    }

	// Update is called once per frame
	void Update ()
	{
        // Each of the two damage indicator bands shows once (tracked by firstBandShown and
        // secondBandShown); a value between 80 and 90 falls in the first band only.
        if(Playerhealthbar.Curvalue <= 90 && Playerhealthbar.Curvalue >= 80)
        {
            if (firstBandShown == false)
            {
                DamagePoint.SetActive(true);
                DamagePoint.transform.GetChild(0).gameObject.SetActive(true);
                DamagePoint.transform.GetChild(1).gameObject.SetActive(false);
                StartCoroutine(StopDamage());
                firstBandShown = true;
            }
        }
        // The second band shows both indicator children, while the first shows only child 0. Each
        // band shows once, so healing back into a band shows nothing.
        if (Playerhealthbar.Curvalue < 80 && Playerhealthbar.Curvalue >= 60)
        {
            if (secondBandShown == false)
            {
                StartCoroutine(StopDamage());
                DamagePoint.SetActive(true);
                DamagePoint.transform.GetChild(0).gameObject.SetActive(true);
                DamagePoint.transform.GetChild(1).gameObject.SetActive(true);
                secondBandShown = true;
            }
        }
        // At 30 or below, the indicator is hidden every frame and the low-health image is shown.
        if (Playerhealthbar.Curvalue <= 30)
        {
           DamagePoint.SetActive(false);
            healthimg.SetActive(true);
        }
        if (Playerhealthbar.Curvalue <= 25 && Playerhealthbar.Curvalue >= 18)
        {
            healthanim.SetBool("change", true);
            Healthstxt.SetActive(true);
        }
		// At 13 or below, the animator moves from "change" to "change3".
		if (Playerhealthbar.Curvalue <= 13)
		{
            healthanim.SetBool("change", false);
            healthanim.SetBool("change3", true);
        }
		if (Playerhealthbar.Curvalue <= 0)
		{
            // playaudio makes the death sound and animation start once. Died is started on every
            // frame at zero, so the panel is set active again one second after each of those
            // frames.
            if(playaudio == false)
            {
                StartCoroutine(Sounds());
                DeadAnim.enabled = true;
                DeadAnim.SetBool("dead", true);
                playaudio = true;
            }
			
            StartCoroutine (Died ());
		}
	}
	IEnumerator Died()
	{
        yield return new WaitForSeconds(1f);
        if(Shopmanager.instance.LevelCompleted == false)
        {
            gameoverpanel.SetActive(true);
            // Hides the child at index 1 of the panel's parent.
            gameoverpanel.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
       
	}
    IEnumerator Sounds()
    {
        // Two seconds after death, the looping sound stops and the mission-failed sound plays.
        yield return new WaitForSeconds(2f);
        LoopSound.Stop();
        MissionFailedSound.Play();
    }
    /// <summary>
    /// Hides the damage indicator two seconds after a band has shown it.
    /// </summary>
    IEnumerator StopDamage()
    {
        yield return new WaitForSeconds(2f);
        DamagePoint.SetActive(false);
    }

}
