/*
 * Trigger volume that keeps CheckRange true while a Player-tagged collider is inside; the bomb
 * scripts read it through the static ins, which the first instance to wake sets.
 */
using UnityEngine;
public class RangeofExplosion : MonoBehaviour {

    public static RangeofExplosion ins;

    public bool CheckRange;

    void Awake()
    {
        if(ins == null)
        {
            ins = this;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CheckRange = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            CheckRange = false;
        }
    }
}
