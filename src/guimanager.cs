using UnityEngine;

public class guimanager : MonoBehaviour {
    public static guimanager instance;
    public bool stoptime;
    public GameObject UI;
    public GameObject pausepanel;
    public GameObject Winpanel;
    public UnityEngine.AudioSource UISound;
    bool paused;

    void Start() {
        if(instance==null) {
            instance = this;
        }
    }

    #region PauseGame

    public void pause() {    
        UI.SetActive(false);
        pausepanel.SetActive(true);
        paused = true;           
        stoptime = true;
        UISound.Play();
    }

    /// <summary>
    /// timeScale is written every frame from paused. Other scripts that change timeScale are
    /// overridden while this object is active.
    /// </summary>
    void Update() {
        if(paused) {
            UnityEngine.Time.timeScale = 0;
        }
        else {
            UnityEngine.Time.timeScale = 1;
        }
    }

    public void Resume() {
        UI.SetActive(true);
        pausepanel.SetActive(false);
        stoptime = false;       
        paused = false;
        UISound.Play();
    }

    public void Mainmenu() {
        UISound.Play();
        // The interstitial is shown before the shop menu scene is loaded.
        AdmobInterstitalads.instance.showInterstitialAd();
        UnityEngine.Application.LoadLevel("Shopmenu");
        // Clearing paused after the scene load is requested means timeScale goes back to 1 if
        // this object is still updating.
        paused = false;
    }
    #endregion

    public void Showads() {
        UISound.Play();
        // Loads the scene at build index 0.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
