/*
 * Throws a grenade forward from this object with an impulse of throwforce, but only after the
 * tutorial is complete.
 */
using UnityEngine;

public class Monsterbombthrower : MonoBehaviour
{
    public GameObject Grenadeprefab;
    public float throwforce = 7.5f;

    public void MonsterBombthrow()
    {
        if (DialogueTrigger.instance.tutcompleted == true)
        {
            GameObject grenade = Instantiate(Grenadeprefab, transform.position, transform.rotation);
            // The prefab needs a Rigidbody at its root, or AddForce throws.
            Rigidbody rb = grenade.GetComponent<Rigidbody>();

            rb.AddForce(transform.forward * throwforce, ForceMode.Impulse);
        }
    }
}
