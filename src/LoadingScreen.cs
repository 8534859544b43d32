/*
 * Fills a loading bar over loadingtime seconds, then loads the Shopmenu scene, and shows a help
 * panel after ten seconds. When OFFLINEMODE is 1 the bar always fills; otherwise it only advances
 * on frames where the device reports some network reachability.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    public GameObject HelpPanel;
    public float loadingtime;

    public Image loadingbars;
    // Start is called before the first frame update
    void Start()
    {
        loadingbars.fillAmount = 0;
        StartCoroutine(helppanelActivation());
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("OFFLINEMODE") != 1)
        {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
                if (loadingbars.fillAmount <= 1)
                {
                    // Each frame adds deltaTime/loadingtime, so with loadingtime 5 the bar fills
                    // in about 5 seconds; Image clamps fillAmount to 1, which lets the exact test
                    // below match.
                    loadingbars.fillAmount += (1.0f / loadingtime) * Time.deltaTime;
                }
                if (loadingbars.fillAmount == 1)
                {

                    SceneManager.LoadScene("Shopmenu");

                }
            }

        }
        else
        {
            if (loadingbars.fillAmount <= 1)
            {
                loadingbars.fillAmount += (1.0f / loadingtime) * Time.deltaTime;
            }
            if (loadingbars.fillAmount == 1)
            {

                SceneManager.LoadScene("Shopmenu");

            }
        }
    }

    IEnumerator helppanelActivation()
    {
        yield return new WaitForSeconds(10);
        HelpPanel.SetActive(true);
    }
}
