/*
 * Drives the zombie-mode level menu from values kept in PlayerPrefs. Start locks level buttons
 * past the reached level, lights star icons for each level and may preselect a level from
 * zombiemodeunlocked. Update keeps the requirements panel and start button in step with saved ammo
 * and power every frame. A GotoLevel button stores ZLevelSelected and fills the name and objective
 * texts; LoadtheLevel later reads that key, checks power and weapon, spends 2 power and loads the
 * level's scene asynchronously behind a loading screen. The power count is shared with
 * LoadingBar.instance, which also supplies the fallback when the zigpow key is absent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class zombieModeLevel : MonoBehaviour
{
	
	/// <summary>
	/// Button i opens level i + 1. Start only disables entries past the reached level and never
	/// re-enables any, so the rest keep their scene state.
	/// </summary>
	public Button[] levelsbtn;
	/// <summary>
	/// Each LevelNStars object needs at least three children, treated as stars one to three by the
	/// matching levelNStarRating method.
	/// </summary>
	public GameObject Level1Stars;
	public GameObject Level2Stars;
	public GameObject Level3Stars;
	public GameObject Level4Stars;
	public GameObject Level5Stars;
	public GameObject Level6Stars;
	public GameObject zombieconfiguration;
	public GameObject banner1;
	public GameObject banner2;
	public TextMeshProUGUI Objective1;
	public TextMeshProUGUI Objective2;
	public TextMeshProUGUI Objective3;
	public TextMeshProUGUI Levelname;
	/// <summary>
	/// Needs at least four children: LoadAsynchronously turns child 3 on and children 1 and 2 off,
	/// and leaves child 0 as it is.
	/// </summary>
	public GameObject LoadingScreen;
	/// <summary>
	/// Shown for 3.1 seconds when any level but 5 is started with SelectedWeapon 0 or 2.
	/// </summary>
	public GameObject NoSniperPanel;
	/// <summary>
	/// Receives load progress scaled to the range 0 to 1.
	/// </summary>
	public Slider slider;
	/// <summary>
	/// Shown for 3.1 seconds when level 5 is started with a SelectedWeapon other than 2.
	/// </summary>
	public GameObject Sniperpanel;
	/// <summary>
	/// Set by Update each frame, and interactable only while the stored zigpow value is above zero.
	/// </summary>
	public Button Startbtn;
	public GameObject Requirements;
	public GameObject MissionPanel;

	void Awake()
	{
		// Running in Awake turns both banner components off before the first frame, so neither
		// gets Start or Update calls while the flag is 1; any other value leaves them as set.
		if (PlayerPrefs.GetInt ("Dontshowbannersnow") == 1) {
			banner1.GetComponent <iapbanners> ().enabled = false;
			banner2.GetComponent <vipbanners> ().enabled = false;
		}
	}
	void Start ()
	{
		// A missing key counts as 1, so the first level is always open.
		int levelReached = PlayerPrefs.GetInt ("zlvlreach", 1);
		for(int i = 0; i < levelsbtn.Length; i++)
		{
			// Button index i is level i + 1. With levelReached 3, indices 0 to 2 stay as they are
			// and index 3 onward is disabled.
			if(i + 1 > levelReached)
			{
				levelsbtn [i].interactable = false;
			}
		}
		// Star icons are set only here, so a change to the CollectedStars keys shows only after
		// this menu starts again.
		level1StarRating ();
		level2StarRating ();
		level3StarRating ();
		level4StarRating ();
		level5StarRating ();
		level6StarRating ();

		// Copies a zombiemodeunlocked value of 1 to 6 into ZLevelSelected; any other value leaves
		// the earlier selection stored. The texts are not refreshed here, since LevelSelection is
		// not called.
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 1) {
			PlayerPrefs.SetInt ("ZLevelSelected", 1);
		}
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 2) {
			PlayerPrefs.SetInt ("ZLevelSelected", 2);
		}
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 3) {
			PlayerPrefs.SetInt ("ZLevelSelected", 3);
		}
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 4) {
			PlayerPrefs.SetInt ("ZLevelSelected", 4);
		}
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 5) {
			PlayerPrefs.SetInt ("ZLevelSelected", 5);
		}
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 6) {
			PlayerPrefs.SetInt ("ZLevelSelected", 6);
		}

	}
	void Update ()
	{
		
		// The requirements panel is checked only when zombiemodeunlocked is 1. It hides when
		// LockPistol is 1 and ammo is at least 1, and otherwise stays shown; for other values the
		// panel is left as it is.
		if (PlayerPrefs.GetInt ("zombiemodeunlocked") == 1) {
			if (PlayerPrefs.GetInt ("LockPistol") == 1 && PlayerPrefs.GetInt ("ammo") >= 1) {
				Requirements.SetActive (false);
			} else {
				Requirements.SetActive (true);
			}
		}

		// When zigpow was never saved, LoadingBar.instance.CurrentPower is used instead, so that
		// singleton must exist before the first Update.
		if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
			Startbtn.interactable = false;
		} else {
			Startbtn.interactable = true;
		}

	}
	/// <summary>
	/// The six GotoLevel methods differ only in the number they store. LevelSelection shows that
	/// level's texts at once, while the scene load waits for LoadtheLevel to read the same key.
	/// </summary>
	public void GotoLevel1()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 1);
		LevelSelection ();
	}
	public void GotoLevel2()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 2);
		LevelSelection ();
	}
	public void GotoLevel3()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 3);
		LevelSelection ();
	}
	public void GotoLevel4()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 4);
		LevelSelection ();
	}
	public void GotoLevel5()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 5);
		LevelSelection ();
	}
	public void GotoLevel6()
	{
		PlayerPrefs.SetInt ("ZLevelSelected", 6);
		LevelSelection ();
	}
	/// <summary>
	/// Shows the first N of three star children for a CollectedStars value N of 1, 2 or 3. Level 1
	/// reads the key without a suffix. Any other value, such as 0, a missing key, 4 or a negative
	/// number, hides all three.
	/// </summary>
	public void level1StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars") == 1) {
			Level1Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level1Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level1Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars") == 2) {
			Level1Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level1Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level1Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars") == 3) {
			Level1Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level1Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level1Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level1Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level1Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level1Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
	/// <summary>
	/// Same rule as level1StarRating, read from CollectedStars2; levels 3 to 6 follow with suffixes
	/// 3 to 6 on their own star objects.
	/// </summary>
	public void level2StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars2") == 1) {
			Level2Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level2Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level2Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars2") == 2) {
			Level2Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level2Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level2Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars2") == 3) {
			Level2Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level2Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level2Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level2Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level2Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level2Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
	public void level3StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars3") == 1) {
			Level3Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level3Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level3Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars3") == 2) {
			Level3Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level3Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level3Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars3") == 3) {
			Level3Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level3Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level3Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level3Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level3Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level3Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
	public void level4StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars4") == 1) {
			Level4Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level4Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level4Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars4") == 2) {
			Level4Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level4Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level4Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars4") == 3) {
			Level4Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level4Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level4Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level4Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level4Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level4Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
	public void level5StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars5") == 1) {
			Level5Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level5Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level5Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars5") == 2) {
			Level5Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level5Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level5Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars5") == 3) {
			Level5Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level5Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level5Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level5Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level5Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level5Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
	public void level6StarRating()
	{
		if (PlayerPrefs.GetInt ("CollectedStars6") == 1) {
			Level6Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level6Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level6Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars6") == 2) {
			Level6Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level6Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level6Stars.transform.GetChild (2).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("CollectedStars6") == 3) {
			Level6Stars.transform.GetChild (0).gameObject.SetActive (true);
			Level6Stars.transform.GetChild (1).gameObject.SetActive (true);
			Level6Stars.transform.GetChild (2).gameObject.SetActive (true);
		} else {
			Level6Stars.transform.GetChild (0).gameObject.SetActive (false);
			Level6Stars.transform.GetChild (1).gameObject.SetActive (false);
			Level6Stars.transform.GetChild (2).gameObject.SetActive (false);
		}

	}
		
	/// <summary>
	/// Hides the configuration object; nothing here shows it again.
	/// </summary>
	public void zombieconf()
	{
		zombieconfiguration.SetActive (false);
	}
	/// <summary>
	/// Acts on the stored ZLevelSelected rather than on the last button pressed, so a value outside
	/// 1 to 6 does nothing. Each level first checks zigpow and then the weapon, and only when both
	/// pass does it spend power and load a scene. A failed weapon check shows a panel for 3.1
	/// seconds and spends nothing.
	/// </summary>
	public void LoadtheLevel()
	{
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 1) {
			// With no power left, zigpow is pinned to 0 and startmission and Energetic are stored
			// as 1 and 0. No scene is loaded and no panel is shown.
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				// SelectedWeapon defaults to 0 when unset, so with no saved choice this check
				// fails and the panel shows; weapons 0 and 2 are both refused on this level.
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) != 2 && PlayerPrefs.GetInt ("SelectedWeapon", 0) != 0) {
					// Worked case: CurrentPower 5 becomes 3, which is shown in Zigmapower and
					// saved to zigpow before loading. From 1 it drops to -1, which Update and the
					// next check both treat as no power.
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					// The scene index is the level number plus 13: level 1 loads 14, and level 6
					// loads 19.
					StartCoroutine (LoadAsynchronously (14));
				} else {
					NoSniperPanel.SetActive (true);
					StartCoroutine (Completeanim2 ());
				}
			}
		} else if (PlayerPrefs.GetInt ("ZLevelSelected") == 2) {
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) != 2 && PlayerPrefs.GetInt ("SelectedWeapon", 0) != 0) {
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					StartCoroutine (LoadAsynchronously (15));
				} else {
					NoSniperPanel.SetActive (true);
					StartCoroutine (Completeanim2 ());
				}
			}
		} else if (PlayerPrefs.GetInt ("ZLevelSelected") == 3) {
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) != 2 && PlayerPrefs.GetInt ("SelectedWeapon", 0) != 0) {
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					StartCoroutine (LoadAsynchronously (16));
				} else {
					NoSniperPanel.SetActive (true);
					StartCoroutine (Completeanim2 ());
				}
			}
		} else if (PlayerPrefs.GetInt ("ZLevelSelected") == 4) {
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) != 2 && PlayerPrefs.GetInt ("SelectedWeapon", 0) != 0) {
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					StartCoroutine (LoadAsynchronously (17));
				} else {
					NoSniperPanel.SetActive (true);
					StartCoroutine (Completeanim2 ());
				}
			}
		} else if (PlayerPrefs.GetInt ("ZLevelSelected") == 5) {
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				// Level 5 reverses the weapon rule. It starts only when SelectedWeapon is exactly
				// 2, and otherwise shows Sniperpanel through Completeanim.
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) == 2) {
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					StartCoroutine (LoadAsynchronously (18));
				} else {
					Sniperpanel.SetActive (true);
					StartCoroutine (Completeanim ());
				}
			}
		} else if (PlayerPrefs.GetInt ("ZLevelSelected") == 6) {
			if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) <= 0) {
				PlayerPrefs.SetInt ("zigpow", 0);
				PlayerPrefs.SetInt ("startmission", 1);
				PlayerPrefs.SetInt ("Energetic", 0);
			} else if (PlayerPrefs.GetInt ("zigpow", LoadingBar.instance.CurrentPower) > 0) {
				if (PlayerPrefs.GetInt ("SelectedWeapon", 0) != 2 && PlayerPrefs.GetInt ("SelectedWeapon", 0) != 0) {
					LoadingBar.instance.CurrentPower -= 2;
					LoadingBar.instance.Zigmapower.text = LoadingBar.instance.CurrentPower.ToString ();
					PlayerPrefs.SetInt ("zigpow", LoadingBar.instance.CurrentPower);
					StartCoroutine (LoadAsynchronously (19));
				} else {
					NoSniperPanel.SetActive (true);
					StartCoroutine (Completeanim2 ());
				}
			}
		}

	}
	/// <summary>
	/// Each failed start runs its own timer, so the panel hides 3.1 seconds after the earliest of
	/// them.
	/// </summary>
	IEnumerator Completeanim2()
	{
		yield return new WaitForSeconds(3.1f);
		NoSniperPanel.SetActive (false);
	}
	IEnumerator Completeanim()
	{
		yield return new WaitForSeconds(3.1f);
		Sniperpanel.SetActive (false);
	}
	/// <summary>
	/// Starts the load before touching the UI, then swaps the mission panel for the loading screen
	/// and updates the slider once per frame until the operation reports done.
	/// </summary>
	IEnumerator LoadAsynchronously(int SceneIndex)
	{
		// LoadSceneAsync given only an index loads in single mode and replaces the open scenes, so
		// this menu and this coroutine end once the new scene activates.
		AsyncOperation opertion = SceneManager.LoadSceneAsync (SceneIndex);
		MissionPanel.SetActive (false);
		LoadingScreen.SetActive (true);
		// Children 1 and 2 are hidden and child 3 is shown on every load; child 0 keeps whatever
		// state it had.
		this.LoadingScreen.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		this.LoadingScreen.gameObject.transform.GetChild (2).gameObject.SetActive (false);
		this.LoadingScreen.gameObject.transform.GetChild (3).gameObject.SetActive (true);
		while (!opertion.isDone) {
			// Unity reports loading up to 0.9 before activation, so dividing by 0.9 maps that to a
			// full bar. A progress of 0.45 gives 0.5, and 0.9 or above gives 1 after Clamp01.
			float progress = Mathf.Clamp01 (opertion.progress/.9f);
			slider.value = progress;
			yield return null;
		}
	}

	/// <summary>
	/// Fills the level name and three objective texts for ZLevelSelected 1 to 6; any other value
	/// leaves the texts as they were.
	/// </summary>
	void LevelSelection()
	{
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 1) {
			Levelname.text = "THE DEAD WAY";
			Objective1.text = "KILL ALL THE ZOMBIES";
			Objective2.text = "TAKE 2 HEADSHOTS";
			Objective3.text = "GET 3 STARS";
		}
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 2) {
			Levelname.text = "THE POISON";
			Objective1.text = "REACH THE NEXT FLOOR";
			Objective2.text = "REMOVE THE POISON";
			Objective3.text = "TAKE 2 HEADSHOTS";
		}
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 3) {
			Levelname.text = "BEGIN IT";
			Objective1.text = "KILL ALL THE ZOMBIES";
			Objective2.text = "REACH NEXT FLOOR";
			Objective3.text = "GET 3 STARS";
		}
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 4) {
			Levelname.text = "THE KILLER MACHINE";
			Objective1.text = "KILL ALL THE ZOMBIES";
			Objective2.text = "TAKE 3 HEADSHOTS";
			Objective3.text = "GET 3 STARS";
		}
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 5) {
			Levelname.text = "HELPING HANDS";
			Objective1.text = "KILL ALL THE ZOMBIES";
			Objective2.text = "PROTECT YOUR ALLY";
			Objective3.text = "TAKE 4 HEADSHOTS";
		}
		if (PlayerPrefs.GetInt ("ZLevelSelected") == 6) {
			Levelname.text = "HIDE AND PLACE";
			Objective1.text = "HIDE AND PLACE THE BOMBS";
			Objective2.text = "EXPLODE THE BOMBS";
			Objective3.text = "LEAVE THE AREA";
		}

	}
}
