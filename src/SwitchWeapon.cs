/*
 * Backs the weapon-select buttons. Each primary method sets the six primary guns active or
 * inactive, saves a number under the PlayerPrefs key SelectedWeapon and plays the click. The
 * secondary methods do the same across the four secondary guns but save nothing. Two methods swap
 * which group is shown and leave only the other group's button clickable, and scenechange loads
 * testscene.
 */
using UnityEngine.UI;
using UnityEngine;

public class SwitchWeapon : MonoBehaviour
{
    [Header("SWITCH BETWEEN PRIMARY WEAPONS")]
    public GameObject Deserteaglegun;
    public GameObject m4a1sopmodgun;
    public GameObject Snipergun;
    public GameObject m9gun;
    public GameObject shotgun;
    public GameObject brenlightgun;
    public AudioSource ClickSound;
    [Header("SWITCH BETWEEN SECONDARY WEAPONS")]
    public GameObject S4Pistol;
    public GameObject fluxGun, QuaserGun, MachineGun;
    
    public GameObject PrimaryWeapons;
    public GameObject SecondaryWeapons;
    public Button Primaryswitch;
    public Button Secondaryswitch;
   
    /// <summary>
    /// Saves 0. The other primary methods save 1, 2, 3, 4, 5 and 7, and any code that reads
    /// SelectedWeapon sees these numbers.
    /// </summary>
    public void Deserteagle()
    {
        Deserteaglegun.SetActive(true);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(false);
        m9gun.SetActive(false);
        brenlightgun.SetActive(false);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 0);
        ClickSound.Play();
    }
    public void m4a1sopmod()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(true);
        Snipergun.SetActive(false);
        m9gun.SetActive(false);
        brenlightgun.SetActive(false);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 1);
        ClickSound.Play();
    }
    public void Sniper()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(true);
        m9gun.SetActive(false);
        brenlightgun.SetActive(false);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 2);
        ClickSound.Play();
    }

    /// <summary>
    /// Leaves all six primary gun objects inactive while saving 3.
    /// </summary>
    public void ump()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(false);
        m9gun.SetActive(false);
        brenlightgun.SetActive(false);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 3);
        ClickSound.Play();

    }
    public void shotgunfunc()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(false);
        m9gun.SetActive(false);
        brenlightgun.SetActive(false);
        shotgun.SetActive(true);
        PlayerPrefs.SetInt("SelectedWeapon", 7);
        ClickSound.Play();

    }
    public void bren()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(false);
        m9gun.SetActive(false);
        brenlightgun.SetActive(true);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 5);
        ClickSound.Play();

    }
    public void m9()
    {
        Deserteaglegun.SetActive(false);
        m4a1sopmodgun.SetActive(false);
        Snipergun.SetActive(false);
        m9gun.SetActive(true);
        brenlightgun.SetActive(false);
        shotgun.SetActive(false);
        PlayerPrefs.SetInt("SelectedWeapon", 4);
        ClickSound.Play();

    }
    /// <summary>
    /// Secondary choices are never written to PlayerPrefs, so unlike the primary ones they are not
    /// stored.
    /// </summary>
    public void s4()
    {
        S4Pistol.SetActive(true);
        QuaserGun.SetActive(false);
        MachineGun.SetActive(false);
        fluxGun.SetActive(false);
        ClickSound.Play();


    }
    public void MachineGunSecondaryweapons()
    {
        S4Pistol.SetActive(false);
        QuaserGun.SetActive(false);
        MachineGun.SetActive(true);
        fluxGun.SetActive(false);
        ClickSound.Play();
    }
    public void flux()
    {
        S4Pistol.SetActive(false);
        QuaserGun.SetActive(false);
        MachineGun.SetActive(false);
        fluxGun.SetActive(true);
       ClickSound.Play();

    }
    public void  Quaser()
    {
       S4Pistol.SetActive(false);
        QuaserGun.SetActive(true);
        MachineGun.SetActive(false);
        fluxGun.SetActive(false);
       ClickSound.Play();

    }

    /// <summary>
    /// The button of the group now shown is made non-interactable, so the only usable switch always
    /// changes groups.
    /// </summary>
    public void ChangeToSecondaryEquiment()
    {
        SecondaryWeapons.SetActive(true);
        PrimaryWeapons.SetActive(false);
        Secondaryswitch.interactable = false;
        Primaryswitch.interactable = true;
    }
    /// <summary>
    /// Mirror of ChangeToSecondaryEquiment; calling either one twice leaves the same state.
    /// </summary>
    public void ChangeToPrimaryEquiment()
    {
        SecondaryWeapons.SetActive(false);
        PrimaryWeapons.SetActive(true);
        Secondaryswitch.interactable = true;
        Primaryswitch.interactable = false;
    }

    public void scenechange()
    {
        ClickSound.Play();
        // Loads the scene by its name, testscene, so that scene has to be in the build settings.
        Application.LoadLevel("testscene");
    }
}
