/*
 * Shows and spends a health-item count stored in PlayerPrefs under "HEALTH": Update rereads it
 * every frame, shows it in the child Text, and turns the button off at zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
public class HealthSystem : MonoBehaviour
{
    public static HealthSystem instance;
    public int HaveHealth;
    public Text Healthtxt;
    private Button Healthbtn;
        private void Awake()
        {
        if (instance == null)
        {
            instance = this;
        }
        Healthbtn = GetComponent<Button>();
        Healthtxt = GetComponentInChildren<Text>();
    }
    void Start ()
    {
        HaveHealth = PlayerPrefs.GetInt("HEALTH", 0);
	
        Healthtxt.text = HaveHealth.ToString();
    }
	
    void Update ()
    {
        HaveHealth = PlayerPrefs.GetInt("HEALTH", 0);
        Healthtxt.text = HaveHealth.ToString();
        if (PlayerPrefs.GetInt("HEALTH") <= 0)
        {
            Healthbtn.interactable = false;
            Healthtxt.text = "0";
        }
        else
        {
            Healthbtn.interactable = true;
        }
    }

    public void increasehealth()
    {
        Health.instance.Playerhealthbar.Curvalue += 20;
        HaveHealth = PlayerPrefs.GetInt("HEALTH", 0);
        
        // The field is decremented before saving, so a stored 3 becomes 2 both in PlayerPrefs and
        // on screen; this method does no count check itself, and only the button state set in
        // Update stops it at zero.
        PlayerPrefs.SetInt("HEALTH", HaveHealth-=1);

        Healthtxt.text = HaveHealth.ToString();
        
    }
}
