using UnityEngine;

/// <summary>
/// The VIP offer of the zombie-mode screen. It is shown on Start; zombieModeLevel disables this
/// component for buyers before then.
/// </summary>
public class vipbanners : MonoBehaviour
{
    public static vipbanners ins;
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
