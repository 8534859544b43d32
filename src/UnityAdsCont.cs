/*
 * Initializes the Unity Ads service when the object starts. When showunityads is called and an ad
 * is ready, it plays one and rewards a finished view by adding 500 to the "ShopMoney" PlayerPrefs
 * value and showing the new total. A skipped, failed or not-ready ad runs initialization again
 * instead of paying out.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;




public class UnityAdsCont : MonoBehaviour
{

    public static UnityAdsCont instance;

    #region UNITY ADS
#pragma warning disable  CS0649
    /// <summary>
    /// The game id passed to Advertisement.Initialize, whose second argument false turns test mode
    /// off.
    /// </summary>
    private const string app_id = "YOUR_UNITY_ADS_GAME_ID";
    public Text VideoFailed;
    public Text Totalcash;

    // Start is called before the first frame update
    void Start()
    {
      
            loadunityads();
    }

    public void loadunityads()//for loading an unity ad
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(app_id, false);
        }
    }


    public void showunityads()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions unityads = new ShowOptions();
            unityads.resultCallback = result =>
            {
                switch (result)
                {
                    case ShowResult.Finished:
                       // Example: with 1200 stored, cash becomes 1700, which is shown on the label
                       // and then saved back under the same key.
                       int cash = PlayerPrefs.GetInt("ShopMoney") + 500;
                       Totalcash.text = cash.ToString();

                      PlayerPrefs.SetInt("ShopMoney", cash);
                        break;
                    case ShowResult.Skipped:
                        this.loadunityads();
                      

                        break;
                    case ShowResult.Failed:
                        this.loadunityads();
                    
                
                        break;
                }
            };
           Advertisement.Show(null, unityads);
        }
        else
        {
            this.loadunityads();
        }
    }
    #endregion







}
