/*
 * Runs a shop screen that buys and equips secondary weapons, keeping all of its lasting state in
 * PlayerPrefs keys rather than in fields. Start first merges pending cash into the shop balance,
 * then restores the buy and equip buttons from the saved unlock flags, then falls back to the
 * default pistol when no other weapon is equipped. Buy methods spend from the balance and set an
 * unlock flag, while equip methods set one equip flag to 1 and the others to 0. Update redraws all
 * four equip labels every frame from those flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class SWF : MonoBehaviour {

	public GameObject PrimaryWeapons;
	public GameObject SecondaryWeapons;
	public Text Totalcash;
	public int Totalmoney;
	/// <summary>
	/// Holds the value read from the TotalCash key only long enough to be added into the shop
	/// balance.
	/// </summary>
	private int pendingCash;
	public int CurrentValue;
	public AudioSource EquipAudio;
	public AudioSource BuyAudio;
	public AudioSource ErrorSound;
	public GameObject BuyQuaserButton;
	public GameObject EquipQuaser;
	public GameObject BuyFluxButton;
	public GameObject EquipFlux;
	public GameObject BuymachinegunButton;
	public GameObject EquipMachineGun;
	public GameObject S4PistolEquip;
	public Text EquipQuasertxt;
	public Text EquipFluxtxt;
	public Text EquipMachineGuntxt;
	public Text Equips4Guntxt;

	void Start ()
	{
		// TotalCash runs first so that ShopMoney already holds the merged balance before any buy
		// method reads it.
		TotalCash ();
		BoughtWeapons ();
		DefaultGunFunctionality ();
		AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_KEY");
		AppsFlyer.setAppID ("YOUR_ANDROID_PACKAGE_NAME_HERE");
		AppsFlyer.init ("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
		
	}
	void Update () {
		ChangeWeaponsEquipmenttxt ();
	}
	public void TotalCash(){
		// Example: ShopMoney 1000 and TotalCash 250 give 1250, which is shown and saved as
		// ShopMoney. TotalCash is then reset to 0, so the same 250 is not added again on the next
		// Start.
		Totalmoney = PlayerPrefs.GetInt ("ShopMoney",0);
		pendingCash = PlayerPrefs.GetInt ("TotalCash");
		CurrentValue = Totalmoney + pendingCash;
		Totalcash.text = CurrentValue.ToString ();
		PlayerPrefs.SetInt ("ShopMoney", CurrentValue);
		PlayerPrefs.SetInt ("TotalCash", 0);
		PlayerPrefs.Save ();
	}
	/////////////////************Secondary Weapons*********////////////////
	public void EquipS4PistolFunction(){
		PlayerPrefs.SetInt ("Defaults4Equipped", 1);
		Equips4Guntxt.text = "EQUIPED";
		// Update rebuilds every label each frame from the saved flags, so the labels end up
		// matching the flags as this method leaves them.
		ChangeWeaponsEquipmenttxt ();
		PlayerPrefs.SetInt ("FluxEquipped", 0);
		PlayerPrefs.SetInt ("MachineGunEquipped", 0);
		PlayerPrefs.SetInt ("QuaserEquipped", 0);
	}
	////////////Quaser//////////
	public void BuyQuaser(){
		// A balance below 6500 leaves everything unchanged. At exactly 6500 the purchase goes
		// through and leaves 0.
		if (PlayerPrefs.GetInt ("ShopMoney") >= (6500)) {
			BuyAudio.Play ();
			PlayerPrefs.SetInt ("ShopMoney", PlayerPrefs.GetInt ("ShopMoney") - 6500);
			Totalcash.text = PlayerPrefs.GetInt ("ShopMoney").ToString ();
			BuyQuaserButton.SetActive (false);
			PlayerPrefs.SetInt ("QuaserUnlocked", 1);
			EquipQuaser.SetActive (true);
		} 
	}
	public void EquipQuaserFunction(){
		// Equipping needs the saved unlock flag, so this does nothing until BuyQuaser has set it,
		// in this session or an earlier one.
		if (PlayerPrefs.GetInt ("QuaserUnlocked") == 1) {
			PlayerPrefs.SetInt ("QuaserEquipped", 1);
			EquipQuasertxt.text = "EQUIPED";
			ChangeWeaponsEquipmenttxt ();
			PlayerPrefs.SetInt ("FluxEquipped", 0);
			PlayerPrefs.SetInt ("MachineGunEquipped", 0);
			PlayerPrefs.SetInt ("Defaults4Equipped", 0);
		} 
	}
	////////////Flux Cannon//////////
	public void BuyFlux(){
		if (PlayerPrefs.GetInt ("ShopMoney") >= (8000)) {
			BuyAudio.Play ();
			PlayerPrefs.SetInt ("ShopMoney", PlayerPrefs.GetInt ("ShopMoney") - 8000);
			Totalcash.text = PlayerPrefs.GetInt ("ShopMoney").ToString ();
			BuyFluxButton.SetActive (false);
			PlayerPrefs.SetInt ("FluxUnlocked", 1);
			EquipFlux.SetActive (true);
		}
	}
	public void EquipFluxFunction(){
		if (PlayerPrefs.GetInt ("FluxUnlocked") == 1) {
			PlayerPrefs.SetInt ("FluxEquipped", 1);
			EquipFluxtxt.text = "EQUIPED";
			PlayerPrefs.SetInt ("QuaserEquipped", 0);
			PlayerPrefs.SetInt ("MachineGunEquipped", 0);
			PlayerPrefs.SetInt ("Defaults4Equipped", 0);
			ChangeWeaponsEquipmenttxt ();
		} 
	}
	////////////Machine Gun//////////
	public void BuyMachinegun(){
		if (PlayerPrefs.GetInt ("ShopMoney") >= (16000)) {
			BuyAudio.Play ();
			PlayerPrefs.SetInt ("ShopMoney", PlayerPrefs.GetInt ("ShopMoney") - 16000);
			Totalcash.text = PlayerPrefs.GetInt ("ShopMoney").ToString ();
			BuymachinegunButton.SetActive (false);
			PlayerPrefs.SetInt ("MachineUnlocked", 1);
			EquipMachineGun.SetActive (true);
		}
	}
	public void EquipMachineGunFunction(){
		if (PlayerPrefs.GetInt ("MachineUnlocked") == 1) {
			PlayerPrefs.SetInt ("MachineGunEquipped", 1);
			EquipMachineGuntxt.text = "EQUIPED";
			PlayerPrefs.SetInt ("QuaserEquipped", 0);
			PlayerPrefs.SetInt ("FluxEquipped", 0);
			PlayerPrefs.SetInt ("Defaults4Equipped", 0);
			ChangeWeaponsEquipmenttxt ();
		} 
	}
	////////////////Check For Weapon Purchase/////////
	public void BoughtWeapons(){
		// Each weapon shows either its buy button or its equip button, never both. The machine
		// gun's flag is stored under MachineUnlocked, not MachineGunUnlocked.
		if (PlayerPrefs.GetInt ("QuaserUnlocked") == 1) {
			BuyQuaserButton.SetActive (false);
			EquipQuaser.SetActive (true);
		}
		else {
			BuyQuaserButton.SetActive (true);
			EquipQuaser.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("FluxUnlocked") == 1) {
			BuyFluxButton.SetActive (false);
			EquipFlux.SetActive (true);
		} else {
			BuyFluxButton.SetActive (true);
			EquipFlux.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("MachineUnlocked") == 1) {
			BuymachinegunButton.SetActive (false);
			EquipMachineGun.SetActive (true);
		} else {
			BuymachinegunButton.SetActive (true);
			EquipMachineGun.SetActive (false);
		}
	} 
	///////////////////////////Change Weapons Equipment texts
	public void ChangeWeaponsEquipmenttxt(){
		// The flags are checked in a fixed order, Quaser, Flux, MachineGun, then Defaults4, so if
		// several are 1 the first one wins. If none is 1, the labels keep their current text.
		if (PlayerPrefs.GetInt ("QuaserEquipped") == 1) {
			EquipFluxtxt.text = "EQUIP";
			EquipQuasertxt.text = "EQUIPED";
			EquipMachineGuntxt.text = "EQUIP";
			Equips4Guntxt.text = "EQUIP";
		} else if (PlayerPrefs.GetInt ("FluxEquipped") == 1) {
			EquipFluxtxt.text = "EQUIPED";
			EquipQuasertxt.text = "EQUIP";
			EquipMachineGuntxt.text = "EQUIP";
			Equips4Guntxt.text = "EQUIP";
		} else if (PlayerPrefs.GetInt ("MachineGunEquipped") == 1) {
			EquipFluxtxt.text = "EQUIP";
			EquipQuasertxt.text = "EQUIP";
			EquipMachineGuntxt.text = "EQUIPED";
			Equips4Guntxt.text = "EQUIP";
		} else if (PlayerPrefs.GetInt ("Defaults4Equipped") == 1) {
			EquipFluxtxt.text = "EQUIP";
			EquipQuasertxt.text = "EQUIP";
			EquipMachineGuntxt.text = "EQUIP";
			Equips4Guntxt.text = "EQUIPED";
		}
	}
	///////////Default Gun Functionality
	public void DefaultGunFunctionality(){
		// GetInt returns 0 for a missing key, so on a first run with no saved flags the default
		// pistol becomes equipped.
		if (PlayerPrefs.GetInt ("QuaserEquipped") == 0 && PlayerPrefs.GetInt ("FluxEquipped") == 0 && PlayerPrefs.GetInt ("MachineGunEquipped") == 0) {
			PlayerPrefs.SetInt ("Defaults4Equipped", 1);
			Equips4Guntxt.text = "EQUIPED";
		}
	}
}
