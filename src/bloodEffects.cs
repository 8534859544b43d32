using UnityEngine;

/// <summary>
/// Holds the blood prefab that Gunscript spawns on zombie body and head hits.
/// </summary>
public class bloodEffects : MonoBehaviour
{
    public static bloodEffects instance;
    public GameObject Bloodeffect;

    private void Awake()
    {
        instance = this;
    }
}
