/*
 * Switches between the primary and secondary gun objects and their icon groups. The secondary gun
 * is chosen from the equip flags that the shop in SWF writes to PlayerPrefs.
 */
using UnityEngine;
public class SwichWeapons : MonoBehaviour {

	public GameObject PrimaryGun;
	public GameObject SecondaryGun;
	///////////Images For Weapons
	public GameObject Primaryicons;
	public GameObject SecondaryIcons;
	[Header("SECONDARY WEAPONS")]
	public GameObject S4Gun;
	public GameObject FluxGun;
	public GameObject QuaserGun;
	public GameObject MachineGun;

	/// <summary>
	/// Only the primary icons are set at start; the secondary gun and its icons are chosen when
	/// secondaryweapon runs.
	/// </summary>
	void Start () {
		ChangeWeaponIconsForPrimary ();
	}

	public void primaryweapon(){
		PrimaryGun.SetActive (true);
		SecondaryGun.SetActive (false);
		Primaryicons.SetActive (true);
		SecondaryIcons.SetActive (false);
	}
	public void secondaryweapon(){
		PrimaryGun.SetActive (false);
		SecondaryGun.SetActive (true);
		Primaryicons.SetActive (false);
		SecondaryIcons.SetActive (true);
		// Must run after SecondaryIcons is activated above, so the chosen icon child appears
		// within a visible parent.
		SecondaryWeaponGunSelection ();
	}
	public void ChangeWeaponIconsForPrimary(){
		// The saved values 0, 1, 4, 5 and 7 map to icon children 0, 1, 4, 3 and 2. Any other value
		// leaves the icons unchanged. Primaryicons needs at least five children.
		if (PlayerPrefs.GetInt ("SelectedWeapon",0)== 0) {
			Primaryicons.transform.GetChild (0).gameObject.SetActive (true);
			Primaryicons.transform.GetChild (1).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (2).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (3).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (4).gameObject.SetActive (false);
		}else if (PlayerPrefs.GetInt ("SelectedWeapon",0)== 1) {
			Primaryicons.transform.GetChild (0).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (1).gameObject.SetActive (true);
			Primaryicons.transform.GetChild (2).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (3).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (4).gameObject.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("SelectedWeapon",0)== 4) {
			Primaryicons.transform.GetChild (0).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (1).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (2).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (3).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (4).gameObject.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("SelectedWeapon",0)== 5) {
			Primaryicons.transform.GetChild (0).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (1).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (2).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (3).gameObject.SetActive (true);
			Primaryicons.transform.GetChild (4).gameObject.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("SelectedWeapon",0)== 7) {
			Primaryicons.transform.GetChild (0).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (1).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (2).gameObject.SetActive (true);
			Primaryicons.transform.GetChild (3).gameObject.SetActive (false);
			Primaryicons.transform.GetChild (4).gameObject.SetActive (false);
		}
	}
	public void ChangeWeaponIconsForSecondary(){
		// Icon children are 0 for Defaults4, 1 for Quaser, 2 for Flux and 3 for MachineGun. They
		// are checked in the order Quaser, Flux, MachineGun, Defaults4.
		if (PlayerPrefs.GetInt ("QuaserEquipped") == 1) {
			SecondaryIcons.transform.GetChild (0).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (1).gameObject.SetActive (true);
			SecondaryIcons.transform.GetChild (2).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (3).gameObject.SetActive (false);
		}else if (PlayerPrefs.GetInt ("FluxEquipped") == 1) {
			SecondaryIcons.transform.GetChild (0).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (1).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (2).gameObject.SetActive (true);
			SecondaryIcons.transform.GetChild (3).gameObject.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("MachineGunEquipped") == 1) {
			SecondaryIcons.transform.GetChild (0).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (1).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (2).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (3).gameObject.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("Defaults4Equipped") == 1) {
			SecondaryIcons.transform.GetChild (0).gameObject.SetActive (true);
			SecondaryIcons.transform.GetChild (1).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (2).gameObject.SetActive (false);
			SecondaryIcons.transform.GetChild (3).gameObject.SetActive (false);
		}

	}
	public void SecondaryWeaponGunSelection(){
		// These checks run in the order Defaults4, MachineGun, Flux, Quaser, which is the reverse
		// of ChangeWeaponIconsForSecondary. If no flag is 1, no gun or icon changes.
		if (PlayerPrefs.GetInt ("Defaults4Equipped") == 1) {
			S4Gun.SetActive (true);
			QuaserGun.SetActive (false);
			MachineGun.SetActive (false);
			FluxGun.SetActive (false);
			// Only the matching icon child is switched on here. The other icon children keep the
			// state they already had.
			SecondaryIcons.transform.GetChild (0).gameObject.SetActive (true);
		}else if (PlayerPrefs.GetInt ("MachineGunEquipped") == 1) {
			S4Gun.SetActive (false);
			QuaserGun.SetActive (false);
			MachineGun.SetActive (true);
			FluxGun.SetActive (false);
			SecondaryIcons.transform.GetChild (3).gameObject.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("FluxEquipped") == 1) {
			S4Gun.SetActive (false);
			QuaserGun.SetActive (false);
			MachineGun.SetActive (false);
			FluxGun.SetActive (true);
			SecondaryIcons.transform.GetChild (2).gameObject.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("QuaserEquipped") == 1) {
			S4Gun.SetActive (false);
			QuaserGun.SetActive (true);
			MachineGun.SetActive (false);
			FluxGun.SetActive (false);
			SecondaryIcons.transform.GetChild (1).gameObject.SetActive (true);
		}
	}
}
