using UnityEngine;
using UnityEngine.UI;
using System;
public class EnergyTimer : MonoBehaviour
{
    public GameObject TimerGameobject;

    private ulong LastTime;

    public Text EnergyRefillTimer;
    public float minutestowait = 5000;

    private float secondsleft;
    void Start()
    {
        // A wait already running keeps its stored start across a scene load; an absent key reads
        // as 0.
        ulong.TryParse(PlayerPrefs.GetString("LastTimer"), out LastTime);
        // Power is read from the zigpow pref, defaulting to LoadingBar's current value when the
        // pref is unset.
        if(PlayerPrefs.GetInt("zigpow", LoadingBar.instance.CurrentPower) <= 0 && isEnergyReady() == false)
        {
            TimerGameobject.SetActive(true);
        }
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("zigpow", LoadingBar.instance.CurrentPower) <= 0)
        {
            if (TimerGameobject.activeInHierarchy == false)
            {
                // The wait starts each time the timer object goes from hidden to shown; the start
                // is stored as ticks.
                LastTime = (ulong)DateTime.Now.Ticks;
              

                PlayerPrefs.SetString("LastTimer", LastTime.ToString());

                TimerGameobject.SetActive(true);
            }

            // The timer stays shown and counts down from the stored start every frame while the
            // energy is 0 or less.
            ulong difference = (ulong)DateTime.Now.Ticks - LastTime;

            // Dividing ticks by TicksPerMillisecond gives milliseconds, so minutestowait 5000
            // means a five-second wait.
            ulong elapsedMs = difference / TimeSpan.TicksPerMillisecond;

            // Example: 2000 ms elapsed leaves (5000 - 2000) / 1000 = 3 s, printed as 00m03s.
            float seconds = (minutestowait - elapsedMs) / 1000;

            string Print = string.Empty;
            Print += ((int)seconds / 60).ToString("00") + "m";
            Print += (seconds % 60).ToString("00") + "s";

            EnergyRefillTimer.text = Print;

            if (isEnergyReady())
            {
                TimerGameobject.SetActive(false);
            }

        }
     
    }

    private bool isEnergyReady()
    {
        if (PlayerPrefs.GetInt("zigpow", LoadingBar.instance.CurrentPower) <= 0)
        {
            // Uses the in-memory LastTime, which Start reads back from "LastTimer".
            ulong diff = ((ulong)DateTime.Now.Ticks - LastTime);
            ulong elapsedMs = diff / TimeSpan.TicksPerMillisecond;

            secondsleft = (minutestowait - elapsedMs) / 1000;

            if (secondsleft < 0)
            {
                // Once the wait has passed, the stored and the live power are set to 10 and the
                // label is updated.
                PlayerPrefs.SetInt("zigpow", 10);
                LoadingBar.instance.CurrentPower = 10;
                LoadingBar.instance.Zigmapower.text = PlayerPrefs.GetInt("zigpow").ToString();
                return true;
            }
        }
        return false;
    }
}
