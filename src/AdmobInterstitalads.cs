using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The interstitial shown when a level is left for the menu. One ad is loaded ahead, and the next
/// one is loaded after it is shown.
/// </summary>
public class AdmobInterstitalads : MonoBehaviour
{
    public static AdmobInterstitalads instance;
    private const string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    private InterstitialAd interstitial;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Shows the ad only when it has loaded; otherwise nothing is shown.
    /// </summary>
    public void showInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }
}
