/*
 * Sets up and scores a level. At start it enables only the weapon objects that match the saved
 * SelectedWeapon choice. Each frame it recomputes the cash total from the headshot and combo
 * bonuses and saves it. Once no object tagged Enemy remains, Update sets a menu-unlock flag, shows
 * the win panel and turns Headshotstaken and Combokills, which this class only reads, into bonus
 * tiers. At that point it also, once only, swaps the looping audio for the mission-completed sound
 * and disables Timer and Health.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Shopmanager : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake keeps this reference, and later ones leave it unchanged.
    /// </summary>
    public static Shopmanager instance;
    public GameObject Sniper, deserteaglegun, m4a1sopmod,m9,shotgun,brenlighgun;
    public GameObject m4a1sopmodparent, Deserteagleparent, m9parent;
    public AudioSource LoopSound;
    public bool LevelCompleted;
    public Text Combokilltxt, HeadshotTXt, Moneytxt;
    public int Combokills;
    public int Headshotstaken;
    public int Headshotbonus, combokillbonus,totalmoney;
    public GameObject WinPanel;
    public AudioSource MissionCompletedsounds;
    private bool Playaudio;


    string sceneName;
    private void Awake() {
     



        if (instance == null)
        {
            instance = this;
        }


        // The scene name is cached once so Update can pick the menu flag without querying the
        // scene every frame.
        Scene scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
    }
    void Start()
    {
     
      


        // Each branch enables one gun, plus its parent object for the desert eagle, m4a1sopmod and
        // m9, and disables the rest. Only the values 0, 1, 2, 4, 5 and 7 are handled, so any other
        // stored value leaves every weapon object as set in the scene. A missing key reads as 0,
        // which selects the desert eagle.
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 0)
        { 

            Sniper.SetActive(false);
            m4a1sopmod.SetActive(false);

            deserteaglegun.SetActive(true);
            Deserteagleparent.SetActive(true);

            m9parent.SetActive(false);
           
            m4a1sopmodparent.SetActive(false);
            m9.SetActive(false);
            shotgun.SetActive(false);
            brenlighgun.SetActive(false);
       
        }
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 1)
        {
            Sniper.SetActive(false);
            m4a1sopmod.SetActive(true);
            m4a1sopmodparent.SetActive(true);
            Deserteagleparent.SetActive(false);
            m9parent.SetActive(false);

            deserteaglegun.SetActive(false);

            m9.SetActive(false);
            shotgun.SetActive(false);
            brenlighgun.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 2)
        {
            Sniper.SetActive(true);
            m4a1sopmod.SetActive(false);
            deserteaglegun.SetActive(false);
            m4a1sopmodparent.SetActive(false);
            Deserteagleparent.SetActive(false);
            m9parent.SetActive(false);

            m9.SetActive(false);
            shotgun.SetActive(false);
            brenlighgun.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 4)
        {
            Sniper.SetActive(false);
            m4a1sopmod.SetActive(false);
            deserteaglegun.SetActive(false);
            
            m9.SetActive(true);
            m9parent.SetActive(true);
            m4a1sopmodparent.SetActive(false);
            Deserteagleparent.SetActive(false);
            shotgun.SetActive(false);
            brenlighgun.SetActive(false);




        }
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 5)
        {
            Sniper.SetActive(false);
            m4a1sopmod.SetActive(false);
            deserteaglegun.SetActive(false);
           m9.SetActive(false);
            shotgun.SetActive(false);
            brenlighgun.SetActive(true);
            Deserteagleparent.SetActive(false);
            m9parent.SetActive(false);
            m4a1sopmodparent.SetActive(false);

        }
        if (PlayerPrefs.GetInt("SelectedWeapon", 0) == 7)
        {
            Sniper.SetActive(false);
            m4a1sopmod.SetActive(false);
            deserteaglegun.SetActive(false);
            m9.SetActive(false);
            shotgun.SetActive(true);
            brenlighgun.SetActive(false);
            Deserteagleparent.SetActive(false);
            m9parent.SetActive(false);
            m4a1sopmodparent.SetActive(false);

        }

        // Shows the inspector value of Headshotbonus until Update computes a tier.
        HeadshotTXt.text = Headshotbonus.ToString();


    }
    private void Update()
    {
        

        // The total uses the bonuses from the previous frame, because the tiers are computed
        // further down. For example, 4 headshots and 2 combo kills give 1000 + 400, which is saved
        // as 1400 on the frame after the panel first appears. TotalCash is overwritten each frame,
        // not added to.
        totalmoney = Headshotbonus + combokillbonus;
        PlayerPrefs.SetInt("TotalCash", totalmoney);
        Moneytxt.text = totalmoney.ToString();

        // While any Enemy-tagged object exists, the panel stays hidden and nothing below runs.
        if (GameObject.FindGameObjectWithTag("Enemy") != null)
        {
            WinPanel.SetActive(false);
            return;
        }
        // The Demo scene and Zombielvl2 to Zombielvl6 set the zombie menu flag, and every other
        // scene sets the level menu flag.
        if (sceneName!= "Demo" && sceneName != "Zombielvl2" && sceneName != "Zombielvl3" && sceneName != "Zombielvl4" && sceneName != "Zombielvl5" && sceneName != "Zombielvl6")
        {
            PlayerPrefs.SetInt("Levelmenuactivation", 1);

        }
        else
        {
            PlayerPrefs.SetInt("ZombiemenuActivation", 1);
        }

        WinPanel.SetActive(true);
        // Hides the third child of the win panel's parent, so that parent needs at least three
        // children.
        WinPanel.transform.parent.GetChild(2).gameObject.SetActive(false);
        LevelCompleted = true;

        // Headshot tiers: 1-3 give 700, 4-5 give 1000, 6-8 give 1200, 9-12 give 1400 and 13-18
        // give 1600. Zero or more than 18 keeps the previous value and text.
        if (Headshotstaken >= 1 && Headshotstaken <= 3)
        {
            Headshotbonus = 700;
            HeadshotTXt.text = Headshotbonus.ToString();
        }
        else if (Headshotstaken > 3 && Headshotstaken <= 5)
        {
            Headshotbonus = 1000;
            HeadshotTXt.text = Headshotbonus.ToString();
        }
        else if (Headshotstaken > 5 && Headshotstaken <= 8)
        {
            Headshotbonus = 1200;
            HeadshotTXt.text = Headshotbonus.ToString();
        }
        else if (Headshotstaken > 8 && Headshotstaken <= 12)
        {
            Headshotbonus = 1400;
            HeadshotTXt.text = Headshotbonus.ToString();
        }
        else if (Headshotstaken > 12 && Headshotstaken <= 18)
        {
            Headshotbonus = 1600;
            HeadshotTXt.text = Headshotbonus.ToString();
        }


        // Combo tiers: 1-3 gives 400, 4-6 gives 550, 7-8 gives 700, 9-12 gives 900, 13-19 gives
        // 1000; zero or more than 19 leaves the previous value.
        if (Combokills >= 1 && Combokills <= 3)
        {
            combokillbonus = 400;
            Combokilltxt.text = combokillbonus.ToString();
        }
        else if (Combokills > 3 && Combokills <= 6)
        {
            combokillbonus = 550;
            Combokilltxt.text = combokillbonus.ToString();
        }
        else if (Combokills > 6 && Combokills <= 8)
        {
            combokillbonus = 700;
            Combokilltxt.text = combokillbonus.ToString();
        }
        else if (Combokills > 8 && Combokills <= 12)
        {
            combokillbonus = 900;
            Combokilltxt.text = combokillbonus.ToString();
        }
        else if (Combokills > 12 && Combokills < 20)
        {
            combokillbonus = 1000;
            Combokilltxt.text = combokillbonus.ToString();
        }

        // Playaudio makes this block run once, even though the win branch above repeats every
        // frame.
        if (GameObject.FindGameObjectWithTag("Enemy") == null && !Playaudio)
        {
            LoopSound.Stop();
            MissionCompletedsounds.Play();
            Playaudio = true;
            // Each component is disabled only when its singleton exists, so the level can end
            // without a Timer or Health object in the scene.
            if (Timer.instance != null)
                Timer.instance.gameObject.GetComponent<Timer>().enabled = false;
            if (Health.instance != null)
                Health.instance.gameObject.GetComponent<Health>().enabled = false;
            
        }

    }

    
}
