using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene's shop. Purchases credit it through the instance: the cash label and the owned
/// health packs.
/// </summary>
public class Shopmenu : MonoBehaviour
{
    public static Shopmenu instance;
    public Text Totalcash;
    public int Healthbuy;
    public Text healthtxt;

    private void Awake()
    {
        instance = this;
        // The owned packs are read from "HEALTH", so a purchase adds to what the player has.
        Healthbuy = PlayerPrefs.GetInt("HEALTH");
    }
}
