using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager instance;
    public float slowdownfactor = 0.05f;
    public float slowdownlenght = 2f;
	private void Awake()

	{

		MakeSingleton();

	}

	

	public void MakeSingleton()

	{

		if (instance == null)

		{

			instance = this;

			

			

		}

		

	}
    private void Update()
    {
		// Recovers timeScale to 1 over slowdownlenght seconds of real time: from 0.05 with a
		// length of 2 s, it gains 0.5 per real second. The physics step follows it back to 0.02.
		Time.timeScale += (1f / slowdownlenght) * Time.unscaledDeltaTime;
		Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
		Time.fixedDeltaTime = Time.timeScale *.02f;
    }
    public void DoSlowMotion()
    {
		Time.timeScale = slowdownfactor;
		// Scales the physics step with time so physics stays smooth: 0.05 × 0.02 = 0.001.
		Time.fixedDeltaTime = Time.timeScale *.02f;
    }
}
