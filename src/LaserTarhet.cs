/*
 * Gives a laser target a hit-point pool; when it reaches zero, Die turns off the capsule collider
 * and the first child.
 */
using UnityEngine;

public class LaserTarhet : MonoBehaviour
{
    private CapsuleCollider Lasercollider;
    public float health = 20f;

    void Start()
    {
        Lasercollider = GetComponent<CapsuleCollider>();
    }
    public void Takedamage(float amount, GameObject theEnemy)
    {
        health -= amount;
        // Hits from objects whose name contains "Player" still lower health but never call Die;
        // for example, 20 minus 25 leaves -5 with no shutdown.
        if (health <= 0f && !theEnemy.name.Contains("Player"))
        {
            Die(theEnemy);
        }
    }

    public void Die(GameObject target)
    {
        Lasercollider.enabled = false;
        Lasercollider.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
}
