/*
 * Runs a scripted scene: after a delay an eye-opening animation and looping sound start, a button
 * press plays a gun pickup that enables firing, and once both tracked enemies are gone the
 * controls are hidden and a closing child object is shown. Coroutines drive the timed steps, while
 * Update polls the Guntakened and CloseStory flags so it reacts once to each change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AllAboutStory : MonoBehaviour
{
    public Animator anim;
    public GameObject HurtImage;
    public GameObject TakeTheGunTxtbtn;
    public GameObject Guninhand;
    private bool Guntakened;
    public GameObject Firebtn;
    public GameObject Firetxt;
    public GameObject Crosshair;
    public GameObject[] Enemies;
    private bool CloseStory = false;
    public Animator TakeGuns;
    public GameObject Gunhasbeentaken;
    public AudioSource loopSound;
    public GameObject GuiCanavas;

    public AudioSource First;
    public AudioSource Second;

    private void Start()
    {
        StartCoroutine(OpeningEye());
    }

    void Update()
    {
        // Set only at the end of TakenGun and cleared here, so the fire button, crosshair and text
        // fade start a single time.
        if (Guntakened == true)
        {
            Firebtn.SetActive(true);
            StartCoroutine(FadeoutFiretxt());
            Crosshair.SetActive(true);
            Guntakened = false;
        }

        // Destroyed Unity objects compare equal to null, so this runs once both enemies are
        // destroyed. Enemies needs at least two entries, and CloseStory limits this to one pass.
        if(Enemies[0] == null && Enemies[1] == null && CloseStory == false)
        {
            TakeGuns.transform.GetChild(0).GetComponent<Animator>().enabled = true;
            TakeGuns.transform.GetChild(0).GetComponent<Animator>().SetBool("dead", true);
            anim.SetBool("Open", false);
            Guninhand.SetActive(false);
            Crosshair.SetActive(false);
            Firebtn.SetActive(false);
            loopSound.Stop();
            StartCoroutine(ChangeScene());
            CloseStory = true;
        }
    }

    IEnumerator OpeningEye()
    {
        // Timing: the eye opens at 3 s, and the hurt image and prompt appear at 6 s.
        yield return new WaitForSeconds(3f);
        anim.SetBool("Open", true);
        loopSound.Play();
        yield return new WaitForSeconds(3f);
        HurtImage.SetActive(true);
        TakeTheGunTxtbtn.SetActive(true);

        First.volume = 0.2f;
        Second.volume = 0.2f;
    }

    public void GunTaken()
    {
        TakeGuns.enabled = true;
        TakeGuns.SetBool("TakeGun", true);
        StartCoroutine(TakenGun());
    }

    IEnumerator FadeoutFiretxt()
    {

        yield return new WaitForSeconds(2f);
        Firetxt.SetActive(false);
    }

    IEnumerator TakenGun()
    {
        // The pickup takes 4 s in total. Guntakened is set last, which hands control to Update.
        yield return new WaitForSeconds(2f);
        Gunhasbeentaken.SetActive(false);
        yield return new WaitForSeconds(2f);
        GuiCanavas.SetActive(true);
        Firetxt.SetActive(true);
        TakeGuns.enabled = false;
        Guntakened = true;
        Guninhand.SetActive(true);
        TakeTheGunTxtbtn.SetActive(false);
        Crosshair.SetActive(true);
    }

    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(2f);
      
        yield return new WaitForSeconds(2f);
        anim.gameObject.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void TobeContinued()
    {
        PlayerPrefs.SetInt("DialogueAppear", 1);
        PlayerPrefs.SetInt("Levelmenuactivation", 1);
        SceneManager.LoadScene("Shopmenu");
    }

}
