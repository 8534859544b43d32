using UnityEngine;

public class DestroyBox : MonoBehaviour
{
    public float health = 10f;
    public GameObject Explosion;
    public AudioSource explodeSounds;
    public void Takedamage(float amount, GameObject theEnemy)
    {
        // A broken box takes no more hits, so it explodes only once.
        if (health <= 0f)
            return;
        health -= amount;
        if (health <= 0f)
        {
            Instantiate(Explosion, transform.position, transform.rotation);
            explodeSounds.Play();
            // Destroys the parent, so this sits on a child.
            Destroy(transform.parent.gameObject, .05f);
        }
    }
}
