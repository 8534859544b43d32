/*
 * On each CharacterController contact with a collider tagged ZombieBody, shows the scratch
 * overlay, restarts its animation, and takes 3 from the shared health bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class PlayerDamage : MonoBehaviour
{
    public GameObject Scratch;

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.transform.tag == "ZombieBody")
        {
            Scratch.SetActive(true);
            Scratch.GetComponent<Animator>().Play("EnemyScratch", -1, 0f );

            Health.instance.Playerhealthbar.Curvalue -=3f;
        }
    }
}
