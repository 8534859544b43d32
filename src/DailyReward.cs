using System.Collections;
using UnityEngine;

/// <summary>
/// The mission screen's energy gate. LoadingBar starts CheckTime when the energy runs out, and the
/// start button comes back once the energy is refilled.
/// </summary>
public class DailyReward : MonoBehaviour
{
    public static DailyReward inst;

    private void Awake()
    {
        inst = this;
    }

    /// <summary>
    /// On a "Standby" timer this waits frame by frame until the stored energy is above 0 again
    /// (EnergyTimer or a purchase refills it), then re-enables the start button.
    /// </summary>
    public IEnumerator CheckTime()
    {
        if (PlayerPrefs.GetString("_timer") == "Standby")
        {
            while (PlayerPrefs.GetInt("zigpow") <= 0)
                yield return null;
            enableButton();
        }
    }

    public void enableButton()
    {
        LoadingBar.instance.startButton.interactable = true;
    }
}
