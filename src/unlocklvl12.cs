using UnityEngine;

public class unlocklvl12 : MonoBehaviour
{

    int levelreached;
    // Start is called before the first frame update
    void Start()
    {
        // This is read once. A missing key reads as 0.
        levelreached = PlayerPrefs.GetInt("LevelReached");
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame. Once no Enemy-tagged object remains, LevelReached rises to 12 and a
        // higher saved level is kept.
        if (GameObject.FindGameObjectWithTag("Enemy") == null)
        {
            if (12 > levelreached)
            {
                PlayerPrefs.SetInt("LevelReached", 12);
            }
        }
        else
        {
            GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
        }

    }
}
