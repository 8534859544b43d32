using UnityEngine;

/// <summary>
/// The starter-pack offer of the zombie-mode screen. It is shown on Start; zombieModeLevel disables
/// this component for buyers before then.
/// </summary>
public class iapbanners : MonoBehaviour
{
    public static iapbanners ins;
    public GameObject Starterpack;

    private void Awake()
    {
        ins = this;
    }
    void Start()
    {
        Starterpack.SetActive(true);
    }
}
