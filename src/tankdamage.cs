using UnityEngine;

public class tankdamage : MonoBehaviour
{
    public float health = 100f;
    public ParticleSystem tankblast;
    public GameObject MuzzleFlash,Turretanim;
    /// <summary>
    /// At zero health or below, the blast plays, the turret animation stops, and the tank is
    /// destroyed 6 s later.
    /// </summary>
    public void Takedamage(float amount, GameObject theEnemy)
    {
        // A destroyed tank takes no more hits, so its blast runs only once.
        if (health <= 0f)
            return;
        health -= amount;
        if (health <= 0f)
        {
            tankblast.Play();
            Destroy(MuzzleFlash);
            Turretanim.GetComponent<Animator>().enabled = false;
            Destroy(this.gameObject,6f);
        }
    }
}
