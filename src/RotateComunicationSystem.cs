using UnityEngine;

/// <summary>
/// A communication unit the guns can shoot down. At zero health or below it is destroyed.
/// </summary>
public class RotateComunicationSystem : MonoBehaviour
{
    public float health = 50f;

    public void Takedamage(float amount, GameObject theEnemy)
    {
        health -= amount;
        if (health <= 0f)
        {
            Destroy(this.gameObject);
        }
    }
}
