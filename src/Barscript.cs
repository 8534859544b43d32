using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI bar a Stat mirrors: its Image is filled to Value / Maxvalue.
/// </summary>
public class Barscript : MonoBehaviour
{
    public Image content;
    private float value;
    private float maxvalue;

    public float Value
    {
        set
        {
            this.value = value;
            content.fillAmount = this.value / maxvalue;
        }
    }
    // Stat.Initialize sets Maxvalue first, so Value is divided by the bar's real maximum.
    public float Maxvalue
    {
        set
        {
            maxvalue = value;
            content.fillAmount = this.value / maxvalue;
        }
    }
}
