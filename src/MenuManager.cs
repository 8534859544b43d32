/*
 * Drives the main menu: each button method shows one of six panels (home, weapons, items,
 * campaign, zombie levels, rewards), hides the rest, plays a click sound and restarts the Fade_In
 * animation. PlayerPrefs carry state between scenes: one-shot flags pick which panel opens on
 * load, DialogueAppear decides whether the campaign opens or the Story2 scene plays first, and
 * whatsnewShowed keeps the what's-new panel closed once dismissed. Camapaign and DialogueFinished
 * form a pair: the first stops the loop music and clears CheckSoldierActivation before the story,
 * the second restores both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public static MenuManager instance;
    public Animator anim;
    public GameObject Homemenu;
    public GameObject WeaponsMenu;
    public GameObject ItemsMenu;
    public GameObject Campaignmenu;

    public AudioSource UIAudio;


    public GameObject Rewardmenu;
    public GameObject ZombieLvlMenu;
    public bool CheckSoldierActivation = true;


    public GameObject ZombieConfig;

    public GameObject Snipernotselectedpanel;
    public GameObject SelectSniperPanel;

    public GameObject Canvasorig;

    public AudioSource LoopSounds;

    public GameObject yrsago;
    public GameObject whatsnew;

    public GameObject TurnOFftheOfflinePAnels;
    private void Awake()
    {
        // Only the first MenuManager to wake becomes the static instance; later ones keep running
        // but are not reachable through it.
        if (instance == null)
        {
            instance = this;
        }

        // Menu music starts only once the dialogue has been seen and settings have been applied.
        if (PlayerPrefs.GetInt("DialogueAppear") == 1 && PlayerPrefs.GetInt("SettingsApplied") == 1)
        {
            LoopSounds.Play();
        }

        if(PlayerPrefs.GetInt("whatsnewShowed") == 1)
        {
            whatsnew.SetActive(false);
        }
        else
        {
            whatsnew.SetActive(true);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // These flags are consumed once and reset to 0, so a later load opens the home panel; the
        // campaign flag wins if both are set.
        if(PlayerPrefs.GetInt("Levelmenuactivation")== 1)
        {
            Camapaign();
            PlayerPrefs.SetInt("Levelmenuactivation", 0);
        } else if(PlayerPrefs.GetInt("ZombiemenuActivation") == 1)
        {
            zombieLevelMenubtn();
            PlayerPrefs.SetInt("ZombiemenuActivation", 0);
        }

        if(PlayerPrefs.GetInt("OFFLINEMODE") == 1)
        {
            TurnOFftheOfflinePAnels.SetActive(false);
        }
    }

    public void Camapaign()
    {
        if (PlayerPrefs.GetInt("DialogueAppear") == 1)
        {
            Campaignmenu.SetActive(true);
            ZombieLvlMenu.SetActive(false);
            Homemenu.SetActive(false);
            WeaponsMenu.SetActive(false);
            ItemsMenu.SetActive(false);
            Rewardmenu.SetActive(false);
            Snipernotselectedpanel.SetActive(false);
            SelectSniperPanel.SetActive(false);
            UIAudio.Play();
            // Layer -1 with normalized time 0 restarts the Fade_In state from its beginning even
            // if it is already playing.
            anim.Play("Fade_In", -1, 0.0f);
        } else
        {
            // Before the story dialogue has been seen, the campaign button plays the Story2 scene
            // after a four-second wait instead of opening the menu.
            CheckSoldierActivation = false;
            LoopSounds.Stop();
            StartCoroutine(FadeOut());
            yrsago.SetActive(true);
        }
    }

    public void zombieLevelMenubtn()
    {
        if(PlayerPrefs.GetInt("zombiemodeunlocked") == 1)
        {
            ZombieLvlMenu.SetActive(true);
            WeaponsMenu.SetActive(false);
            Campaignmenu.SetActive(false);
            Homemenu.SetActive(false);
            ItemsMenu.SetActive(false);
            Rewardmenu.SetActive(false);
            UIAudio.Play();
            anim.Play("Fade_In", -1, 0.0f);
        }
        else
        {
            // With zombie mode locked, only the config panel opens and the current menu stays
            // visible.
            ZombieConfig.SetActive(true);
        }
    }
    public void WeaponsMenubtn()
    {
        WeaponsMenu.SetActive(true);
        ZombieLvlMenu.SetActive(false);
        Campaignmenu.SetActive(false);
        Homemenu.SetActive(false);
        ItemsMenu.SetActive(false);
        Rewardmenu.SetActive(false);
        UIAudio.Play();

        anim.Play("Fade_In", -1, 0.0f);
    }

    public void ItemsMenubtn()
    {
        ItemsMenu.SetActive(true);
        ZombieLvlMenu.SetActive(false);
        WeaponsMenu.SetActive(false);
        Campaignmenu.SetActive(false);
        Homemenu.SetActive(false);
        Rewardmenu.SetActive(false);
        UIAudio.Play();

        anim.Play("Fade_In", -1, 0.0f);
    }

    public void homebtn()
    {
        Homemenu.SetActive(true);
        ZombieLvlMenu.SetActive(false);
        WeaponsMenu.SetActive(false);
        ItemsMenu.SetActive(false);
        Campaignmenu.SetActive(false);
        Rewardmenu.SetActive(false);
        UIAudio.Play();

        anim.Play("Fade_In", -1, 0.0f);
    }

    public void Rewardmenufunction()
    {
        Homemenu.SetActive(false);
        WeaponsMenu.SetActive(false);
        ItemsMenu.SetActive(false);
        Campaignmenu.SetActive(false);
        ZombieLvlMenu.SetActive(false);
        Rewardmenu.SetActive(true);
        UIAudio.Play();

        anim.Play("Fade_In", -1, 0.0f);
    }

    public void DialogueFinished()
    {
        // Saving this flag makes later Camapaign calls open the campaign panel directly instead of
        // loading Story2.
        PlayerPrefs.SetInt("DialogueAppear", 1);
        Campaignmenu.SetActive(true);
        Homemenu.SetActive(false);
        WeaponsMenu.SetActive(false);
        ItemsMenu.SetActive(false);
        Rewardmenu.SetActive(false);
        Snipernotselectedpanel.SetActive(false);
        SelectSniperPanel.SetActive(false);
        UIAudio.Play();
        anim.Play("Fade_In", -1, 0.0f);

        // Needs an active object named Main Camera carrying a Camera component, otherwise this
        // line throws.
        GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView = 60;
        CheckSoldierActivation = true;
        LoopSounds.Play();
    }

    IEnumerator FadeOut()
    {
        // Scaled time, so a timeScale of 0 would hold the scene change.
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene("Story2");
    }

    public void Turnoffwhatsnew()
    {
        whatsnew.SetActive(false);
        PlayerPrefs.SetInt("whatsnewShowed", 1);
    }
}
