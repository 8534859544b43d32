/*
 * Keeps the grenade count in PlayerPrefs under "BOMB" and throws grenades from this object's
 * position. Each frame, Update reloads the count, shows it, and disables the button when the count
 * is zero or below. ThrowBomb spawns the prefab, gives it an impulse along forward, saves the
 * count minus one, and sets playershoot on the Gunscript instance.
 */
using UnityEngine;

public class Grenadethrower : UnityEngine.MonoBehaviour {
    public static Grenadethrower instance;
    public UnityEngine.GameObject Grenadeprefab;
    public float throwforce = 7.5f;
    public int havebombs;
    public UnityEngine.UI.Text bombtxt;
    public UnityEngine.UI.Button bombbtn;

    void Awake() {
        if(instance == null) {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start() {
        havebombs = UnityEngine.PlayerPrefs.GetInt("BOMB", 0);
        bombtxt.text = havebombs +"";
    }

    private void Update() {
        havebombs = UnityEngine.PlayerPrefs.GetInt("BOMB", 0);
        bombtxt.text = havebombs +"";
        if(UnityEngine.PlayerPrefs.GetInt("BOMB") <= 0) {
            bombbtn.interactable = false;
            bombtxt.text = "0";
        }
        else {
            bombbtn.interactable = true;
        }
    }

    public void ThrowBomb() {
        GameObject grenade = UnityEngine.Object.Instantiate(Grenadeprefab, transform.position, transform.rotation);
        UnityEngine.Rigidbody rb = grenade.GetComponent<UnityEngine.Rigidbody>();
        rb.AddForce(transform.forward * throwforce, UnityEngine.ForceMode.Impulse);

        havebombs = UnityEngine.PlayerPrefs.GetInt("BOMB", 0);
        // The decrement happens inside the call: with 3 stored, havebombs becomes 2 and 2 is
        // saved.
        UnityEngine.PlayerPrefs.SetInt("BOMB" ,havebombs-= 1);
        bombtxt.text = havebombs+"";

        Gunscript.instance.playershoot = true;

    }
}
