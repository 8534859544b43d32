/*
 * Runs a level-select menu that keeps progress, energy and the player's choices in PlayerPrefs
 * rather than in fields. Awake and Start read the reached level to lock later level buttons, place
 * a highlight marker and preselect a level. SelectLevel then fills the mission texts, and
 * LevelSelector repeats that step when a level is picked. Update polls the stored energy every
 * frame to cap it, apply unlimited energy and start a DailyReward timer once energy runs out.
 * LoadLevel and LoadLevelSniperChapter2 gate a mission start on energy and the selected weapon and
 * charge 2 energy. They then hand off to one of two coroutines that show a loading screen and
 * track the async scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Update reaches the energy label through the static instance, so the label it changes is the one
/// on the object that won the singleton.
/// </summary>
public class LoadingBar : MonoBehaviour
{
    /// <summary>
    /// Holds the first LoadingBar whose Awake runs. Later ones leave it unchanged and are not
    /// removed.
    /// </summary>
    public static LoadingBar instance;

    public Button startButton;
    public GameObject LoadingScreen;
    public Slider slider;
    /// <summary>
    /// Each holds a pick from 1 to 3 of the loading picture, drawn anew by the matching loading
    /// coroutine on every load.
    /// </summary>
    private int randomindustrialimages, randomSciFiimages;
    /// <summary>
    /// Shows the stored energy, or INFINITY once unlimited energy is on.
    /// </summary>
    public Text Zigmapower;
    /// <summary>
    /// Button i stands for level i + 1, so index 0 is level 1. Start locks buttons by this mapping,
    /// and both halos are placed on these buttons.
    /// </summary>
    public Button[] levelsbtn;
    /// <summary>
    /// In-memory copy of the "zigpow" energy. Its starting value is also the fallback whenever that
    /// key was never stored. Start syncs it from storage, Update drops it to 10 when storage is
    /// above 10, and the load methods subtract from it before writing it back.
    /// </summary>
    public int CurrentPower=10;

    /// <summary>
    /// The sniper panels are shown by a refused start and hidden 3.1 seconds later by their own
    /// coroutines. The ads panel stays up until notnowwatch hides it.
    /// </summary>
    public GameObject TurnOntheAdspanel, VideoSkippedPanel, SelectSniperPanel, NoSniperPanel, SelectBrenPanel;
   /// <summary>
   /// Objective and title labels that SelectLevel rewrites for the selected level.
   /// </summary>
   public TextMeshProUGUI textmeshObjectiveone, textmeshObjectivetwo, textmeshObjectivethree, Missionname;
    
    /// <summary>
    /// Chapter1 and Chapter2 are the two pages toggled by Nextch and previousch. selectalvl is the
    /// prompt LoadLevel shows when no level from 1 to 12 is selected.
    /// </summary>
    public GameObject Chapter1, Chapter2, selectalvl;
    public Button Nextbtn, Previousbtn;
    private bool checkenergy;
    /// <summary>
    /// Highlight markers on a level button: halo up to level 6 and halo2 from level 7. Both are
    /// hidden as soon as a scene load starts.
    /// </summary>
    public GameObject halo,halo2;
    /// <summary>
    /// Hidden at the start of either loading coroutine, together with both halos.
    /// </summary>
    public GameObject MissionPanel;
    private void Awake()
    {
        MakeSingleton();
        // With no saved progress the key reads 0, so the highlight goes to the first button before
        // Start runs. Start reads the same key with a default of 1 for its unlock loop.
        if(PlayerPrefs.GetInt("LevelReached") == 0)
        {
            halo.gameObject.transform.position = levelsbtn[0].transform.position;
        }

    }
    public void MakeSingleton()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    private void Start()
    {
        // A missing key reads as 1 here, which leaves the first button open on a fresh save.
        int levelReached = PlayerPrefs.GetInt("LevelReached", 1);
        for (int i = 0; i < levelsbtn.Length; i++)
        {
            // A button locks once its level is beyond the reached one. With LevelReached 3,
            // buttons 0 to 2 stay open and buttons 3 onward lock. The loop never sets interactable
            // back to true, so open buttons keep whatever state they already had.
            if (i + 1 > levelReached)
            {
                levelsbtn[i].interactable = false;
            }
            // The highlight index is LevelReached - 1. Missions 2 to 6 use halo and 7 or more use
            // halo2, which stays on the last button once LevelReached is past the list. The check
            // does not depend on i, so it repeats the same move once per button.
            if (PlayerPrefs.GetInt("LevelReached") >1&& PlayerPrefs.GetInt("LevelReached")<=6)
            {
                halo.gameObject.transform.position = levelsbtn[PlayerPrefs.GetInt("LevelReached")-1].transform.position;
            }
            else if (PlayerPrefs.GetInt("LevelReached") >= 7)
            {
                halo2.gameObject.transform.position = levelsbtn[System.Math.Min(PlayerPrefs.GetInt("LevelReached"), levelsbtn.Length) - 1].transform.position;
                halo.gameObject.SetActive(false);
                halo2.SetActive(true);
            }

        }
        // Shows the stored energy, or the field's current value when nothing is stored. The next
        // line copies that same value into the field, so the charges in the load methods start
        // from it.
        Zigmapower.text = PlayerPrefs.GetInt("zigpow", CurrentPower).ToString();
        CurrentPower = PlayerPrefs.GetInt("zigpow", CurrentPower);

        
        // For LevelReached 1 to 12, these checks preselect the highest reached level, so the
        // mission texts and LoadLevel default to it. Example: LevelReached 5 stores LevelSelected
        // 5. Any other value, including a missing key, leaves LevelSelected as previously stored.
        if (PlayerPrefs.GetInt("LevelReached") == 1)
        {
            PlayerPrefs.SetInt("LevelSelected", 1);
            
        }
        if (PlayerPrefs.GetInt("LevelReached") == 2)
        {
            PlayerPrefs.SetInt("LevelSelected", 2);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 3)
        {
            PlayerPrefs.SetInt("LevelSelected", 3);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 4)
        {
            PlayerPrefs.SetInt("LevelSelected", 4);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 5)
        {
            PlayerPrefs.SetInt("LevelSelected", 5);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 6)
        {
            PlayerPrefs.SetInt("LevelSelected", 6);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 7)
        {
            PlayerPrefs.SetInt("LevelSelected", 7);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 8)
        {
            PlayerPrefs.SetInt("LevelSelected", 8);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 9)
        {
            PlayerPrefs.SetInt("LevelSelected", 9);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 10)
        {
            PlayerPrefs.SetInt("LevelSelected", 10);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 11)
        {
            PlayerPrefs.SetInt("LevelSelected", 11);
        }
        if (PlayerPrefs.GetInt("LevelReached") == 12)
        {
            PlayerPrefs.SetInt("LevelSelected", 12);
        }
        // Once level 12 is reached this flag is written as 1, and nothing here ever clears it.
        if (PlayerPrefs.GetInt("LevelReached") >= 12)
        {
            PlayerPrefs.SetInt("zombiemodeunlocked", 1);
        }
        // Runs after LevelSelected is settled, so the objective texts match the preselected level.
        SelectLevel();
    }
    /// <summary>
    /// Shows the second chapter page and flips the arrows so only Previous can be pressed.
    /// previousch undoes exactly these four changes.
    /// </summary>
    public void Nextch()
    {
        Chapter1.SetActive(false);
        Chapter2.SetActive(true);
        Nextbtn.interactable = false;
        Previousbtn.interactable = true;
    }
    public void previousch()
    {
        Nextbtn.interactable = true;
        Previousbtn.interactable = false;
        Chapter1.SetActive(true);
        Chapter2.SetActive(false);
    }
    /// <summary>
    /// Reads energy from PlayerPrefs on every frame, so a change to "zigpow" made anywhere shows up
    /// on the next frame.
    /// </summary>
    private void Update()
    {
        // Energy above 10 re-enables the start button and clears startmission. Only the field
        // drops to 10, while the stored value is left as it is. A later start stores the field
        // minus 2, so with 15 stored the next mission start writes 8.
        if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 10)
        {
            CurrentPower = 10;
            startButton.interactable = true;
            PlayerPrefs.SetInt("startmission", 0);
        }
        // Unlimited energy stores 100000 as the energy, which keeps the check above true from
        // then on. The CurrentPower <= 10 guard makes this block run once, until that check sets
        // CurrentPower back to 10 on a later frame.
        if(PlayerPrefs.GetInt("UnlimitedEnergy") == 1 && CurrentPower <= 10)
        {
            CurrentPower = 100000;
            PlayerPrefs.SetInt("zigpow", CurrentPower);
            // The first two children, by index, of the energy label's parent are hidden. The order
            // of children in that parent therefore decides which objects disappear.
            instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            instance.Zigmapower.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
            instance.Zigmapower.text = "INFINITY";
            instance.Zigmapower.fontSize = 15;
            // DailyReward.inst is dereferenced without a check, so it has to be assigned before
            // unlimited energy is seen.
            DailyReward.inst.enableButton();
        }
       
        // Runs once for each spell of empty energy. Writing Energetic as 1 blocks repeats, and
        // LoadLevel writes it back to 0 when a start is tried with no energy. A missing Energetic
        // key reads 0, so the first empty frame triggers it.
        if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0 && PlayerPrefs.GetInt("Energetic") == 0)
        {
            PlayerPrefs.SetString("_timer", "Standby");
            // The coroutine runs on this component, so it stops if this object is disabled or
            // destroyed, for example by a scene load.
            StartCoroutine(DailyReward.inst.CheckTime());
            startButton.interactable = false;
            PlayerPrefs.SetInt("Energetic", 1);
        }
        
    }
    /// <summary>
    /// Accepts any int. Values outside 1 to 12 leave the mission texts as they were and make
    /// LoadLevel show the select-a-level prompt.
    /// </summary>
    public void LevelSelector(int Levelindex)
    {
        PlayerPrefs.SetInt("LevelSelected", Levelindex);
        SelectLevel();
    }
    /// <summary>
    /// All twelve branches have the same shape and differ only in the weapon rule and the scene
    /// index. The scene index is the level plus 1, so level 1 loads scene 2 and level 12 loads
    /// scene 13. Levels 1 to 6 use the first loading style and levels 7 to 12 use the chapter2 one.
    /// Levels 3, 5, 9 and 11 require SelectedWeapon 2, and the rest refuse it.
    /// </summary>
    public void LoadLevel()
    {
        if (PlayerPrefs.GetInt("LevelSelected") == 1)
        {
            
            // The energy test reads storage, while the charge below works on the field. An empty
            // or negative balance is reset to 0 and sets startmission. It also clears Energetic,
            // so Update's empty-energy block runs again on its next frame.
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                // A missing SelectedWeapon reads as 0. With no weapon stored, this level starts,
                // while levels 3, 5, 9 and 11 are refused.
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    // Charges 2 even when only 1 is left. Then 1 becomes -1 and is stored, and the
                    // next attempt takes the empty branch and writes 0.
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(2));
                    startButton.interactable = false;
                }
                else
                {
                    // A level that forbids weapon 2 shows NoSniperPanel and charges nothing.
                    // Completeanim2 hides the panel after 3.1 seconds.
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }
                
            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 2)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(3));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
            
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 3)
        {
            
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                // Level 3 reverses the rule: it starts only with weapon 2. Otherwise
                // SelectSniperPanel appears for 3.1 seconds and no energy is charged.
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) ==2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(4));
                    startButton.interactable = false;
                }
                else
                {
                    SelectSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim());
                }
                
            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 4)
        {
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(5));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) ==2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(6));
                    startButton.interactable = false;
                }
                else
                {
                    SelectSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim());
                }
                
            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronously(7));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 7)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    // From level 7 on, the chapter2 loader is used, which switches the loading
                    // screen to its third child's pictures.
                    StartCoroutine(LoadAsynchronouslychapter2(8));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronouslychapter2(9));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 9)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) ==2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronouslychapter2(10));
                    startButton.interactable = false;
                }
                else
                {
                    SelectSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim());
                }
                
            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 10)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronouslychapter2(11));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 11)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) ==2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronouslychapter2(12));
                    startButton.interactable = false;
                }
                else {
                    SelectSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim());
                }
                
            }
            
        }
        else if (PlayerPrefs.GetInt("LevelSelected") == 12)
        {
        
            if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
            {
                TurnOntheAdspanel.SetActive(true);
                PlayerPrefs.SetInt("zigpow", 0);
                PlayerPrefs.SetInt("startmission", 1);
                PlayerPrefs.SetInt("Energetic", 0);
            }
            else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
            {
                if (PlayerPrefs.GetInt("SelectedWeapon", 0) != 2)
                {
                    CurrentPower -= 2;
                    Zigmapower.text = CurrentPower.ToString();
                    PlayerPrefs.SetInt("zigpow", CurrentPower);
                    StartCoroutine(LoadAsynchronouslychapter2(13));
                    startButton.interactable = false;
                }
                else
                {
                    NoSniperPanel.SetActive(true);
                    StartCoroutine(Completeanim2());
                }

            }
        }
        else
        {
            // Reached when LevelSelected is 0, missing or above 12. No energy is checked or
            // charged on this path.
            selectalvl.SetActive(true);
            StartCoroutine(Completeanim4());
        }
    }
    /// <summary>
    /// Each Completeanim coroutine hides one panel after 3.1 seconds of scaled time. Starting
    /// another while one is waiting adds a second timer, and whichever finishes first hides the
    /// panel.
    /// </summary>
    IEnumerator Completeanim4()
    {
        yield return new WaitForSeconds(3.1f);
        selectalvl.SetActive(false);
    }
    /// <summary>
    /// Uses the same energy gate and 2-point charge as LoadLevel, but ignores LevelSelected and
    /// takes the scene index from the caller. It starts only with weapon 2 and uses the chapter2
    /// loading screen.
    /// </summary>
    public void LoadLevelSniperChapter2(int SceneIndex)
    {
        if (PlayerPrefs.GetInt("zigpow", CurrentPower) <= 0)
        {
            TurnOntheAdspanel.SetActive(true);
            PlayerPrefs.SetInt("zigpow", 0);
            PlayerPrefs.SetInt("startmission", 1);
            PlayerPrefs.SetInt("Energetic", 0);
        }
        else if (PlayerPrefs.GetInt("zigpow", CurrentPower) > 0)
        {
            if (PlayerPrefs.GetInt("SelectedWeapon", 0) ==2)
            {
                CurrentPower -= 2;
                Zigmapower.text = CurrentPower.ToString();
                PlayerPrefs.SetInt("zigpow", CurrentPower);
                StartCoroutine(LoadAsynchronouslychapter2(SceneIndex));
                startButton.interactable = false;
            }
            else
            {
                SelectSniperPanel.SetActive(true);
                StartCoroutine(Completeanim());
            }

        }
    }
    IEnumerator Completeanim()
    {
        yield return new WaitForSeconds(3.1f);
        SelectSniperPanel.SetActive(false);
    }
    IEnumerator Completeanim2()
    {
        yield return new WaitForSeconds(3.1f);
        NoSniperPanel.SetActive(false);
    }
    /// <summary>
    /// Hides SelectBrenPanel after 3.1 seconds, in the same way as the other Completeanim
    /// coroutines.
    /// </summary>
    IEnumerator Completeanim3()
    {
        yield return new WaitForSeconds(3.1f);
        SelectBrenPanel.SetActive(false);
    }
   /// <summary>
   /// Starts the load first and then swaps the menu for the loading screen. Children 0 and 1 are
   /// turned on and child 2 off, and one of child 1's three pictures is shown at random.
   /// </summary>
   IEnumerator LoadAsynchronously(int SceneIndex)
    {
        AsyncOperation opertion = SceneManager.LoadSceneAsync(SceneIndex);
        halo.SetActive(false);
        halo2.SetActive(false);
        MissionPanel.SetActive(false);
        LoadingScreen.SetActive(true);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true); LoadingScreen.transform.GetChild(1).gameObject.SetActive(true);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(false);
        // Random.Range with ints excludes the upper bound, so this yields 1, 2 or 3, one value for
        // each branch below.
        randomSciFiimages = Random.Range(1, 4);
        if (randomSciFiimages == 1)
        {
            LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(1).gameObject.SetActive(false); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (randomSciFiimages == 2)
        {
            LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(1).gameObject.SetActive(true); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(false); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (randomSciFiimages == 3)
        {
            LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(2).gameObject.SetActive(true); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(false); LoadingScreen.transform.GetChild(1).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
        // AsyncOperation.progress stops at 0.9 until the scene activates, so dividing by 0.9 maps
        // loading onto 0 to 1. For example, progress 0.45 fills the slider to 0.5. The loop polls
        // once per frame until isDone.
        while (!opertion.isDone)
        {

            float progress = Mathf.Clamp01(opertion.progress / .9f);
            slider.value = progress;
            yield return null;
        }
    }
    /// <summary>
    /// Works like LoadAsynchronously but for the chapter2 levels. Child 1 is hidden and child 2
    /// shown, and the random pick chooses among child 2's three pictures.
    /// </summary>
    IEnumerator LoadAsynchronouslychapter2(int SceneIndex)
    {
        AsyncOperation opertion = SceneManager.LoadSceneAsync(SceneIndex);
        halo.SetActive(false);
        halo2.SetActive(false);
        MissionPanel.SetActive(false);
        LoadingScreen.SetActive(true);
        randomindustrialimages = Random.Range(1, 4);
        LoadingScreen.transform.GetChild(0).gameObject.SetActive(true); LoadingScreen.transform.GetChild(1).gameObject.SetActive(false);
        LoadingScreen.transform.GetChild(2).gameObject.SetActive(true);
        if (randomindustrialimages == 1)
        {
            LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(true); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.SetActive(false); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        
            else if (randomindustrialimages == 2)
        {
            LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.SetActive(true); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(false); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (randomindustrialimages == 3)
        {
            LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(2).gameObject.SetActive(true); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(0).gameObject.SetActive(false); LoadingScreen.transform.GetChild(2).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        }
        // Uses the same progress mapping as the other loader. With the default single load mode,
        // the menu scene is unloaded when the new scene activates, and this coroutine ends with
        // it.
        while (!opertion.isDone)
        {

            float progress = Mathf.Clamp01(opertion.progress / .9f);
            slider.value = progress;
            yield return null;
        }
    }

    /// <summary>
    /// Closes the out-of-energy panel without restoring any energy.
    /// </summary>
    public void notnowwatch()
    {
        TurnOntheAdspanel.SetActive(false);
    }
    /// <summary>
    /// Only hides the panel and changes no stored values.
    /// </summary>
    public void videoSkipped()
    {
        VideoSkippedPanel.SetActive(false);
    }
   /// <summary>
   /// Maps LevelSelected 1 to 12 to a mission title and three objective lines. Every branch sets
   /// all four labels, so no text from an earlier level remains. The checks are separate ifs, but
   /// only one can match a given value.
   /// </summary>
   private void SelectLevel()
    {
        
        if (PlayerPrefs.GetInt("LevelSelected") == 1)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "reach the corridor";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "enter sc-fi zone";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 2)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "unlock the door";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "on the way";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 3)
        {
            textmeshObjectiveone.text = "protect the vehicle";
            textmeshObjectivetwo.text = "complete within 60 seconds";
            textmeshObjectivethree.text = "take 3 headshots";
            Missionname.text = "Duty is first";
        }
        if(PlayerPrefs.GetInt("LevelSelected") == 4)
        {
            textmeshObjectiveone.text = "take down the enemies";
            textmeshObjectivetwo.text = "reach the poisoned corridor";
            textmeshObjectivethree.text = "stop the poisonous gas";
            Missionname.text = "take down";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            textmeshObjectiveone.text = "protect your allies";
            textmeshObjectivetwo.text = "complete within 35 seconds";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "Save your Allies";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "complete within 3 minutes";
            textmeshObjectivethree.text = "take 4 headshots";
            Missionname.text = "Last work";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 7)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "Send The Signals";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "To The Industry";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "Reach The Top of The Tower";
            textmeshObjectivethree.text = "Place a Bomb";
            Missionname.text = "Explosion";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 9)
        {
            textmeshObjectiveone.text = "take down all the Enemies";
            textmeshObjectivetwo.text = "Take 2 Headshots";
            textmeshObjectivethree.text = "Complete Within 2 Minutes";
            Missionname.text = "Killer Machine";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 10)
        {
            textmeshObjectiveone.text = "take down the vehicle";
            textmeshObjectivetwo.text = "kill all the enemies";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "Enemies Vehicle";
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 11)
        {
            textmeshObjectiveone.text = "kill all the enemies";
            textmeshObjectivetwo.text = "Destroy The Crates";
            textmeshObjectivethree.text = "Complete Within 60 Seconds";
            Missionname.text = "Sniper Shots";
        }
        // Level 12 is the last entry. A LevelSelected above it matches nothing, so the labels keep
        // the texts of the previous selection.
        if (PlayerPrefs.GetInt("LevelSelected") == 12)
        {
            textmeshObjectiveone.text = "take down the enemies";
            textmeshObjectivetwo.text = "complete within 2 minutes";
            textmeshObjectivethree.text = "take 2 headshots";
            Missionname.text = "This is Not The End";
        }
    }
}
