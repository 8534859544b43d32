using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Timer : MonoBehaviour
{
	public float TimeTocompleteMission = 60f;
	public static Timer instance;
	public bool CheckShootingAlly=false;
	private float starttimme;
	private bool clockStopped;
	public Text Timertxt;
	public GameObject Missionfailed;

    void Awake()

	{

		if (instance == null)

		{

			instance = this;

		}

	}

	private void Start()
    {
		starttimme = Time.time;
		StartCoroutine(MissionTimer());
    }

    private void Update()
    {
		// Re-enables player shooting every frame; Gunscript.instance must exist.
		Gunscript.instance.playershoot = true;
		if (clockStopped == false)
		{
			float t = Time.time - starttimme;
			// Shows the seconds wrapped by the limit; for example, 12.345 s reads "12.35".
			string seconds = (t % TimeTocompleteMission).ToString("f2");

			Timertxt.text = seconds;



		}
		// Searches by tag every frame; once no enemies are left, the clock freezes.
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");
		if (enemy.Length == 0)
		{
			clockStopped = true;
		}
		if(CheckShootingAlly)  // if player accidentaly shoots ally 
        {
			clockStopped = true;
			Timertxt.text = "0.0";
			Missionfailed.SetActive(true);
		}
	}

	/// <summary>
	/// Runs the full limit, then fails the mission unless the clock was already stopped by a win
	/// or a shot ally, or the win turned this Timer off (Shopmanager does when no enemy is left).
	/// </summary>
	IEnumerator MissionTimer()
    {
		yield return new WaitForSeconds(TimeTocompleteMission);
		if (clockStopped || !enabled)
			yield break;
		clockStopped = true;
		Timertxt.text = "0.0";

		Missionfailed.SetActive(true);
	}
}
