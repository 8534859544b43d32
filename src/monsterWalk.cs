/*
 * When movetrigger is 1, steps toward the player by 0.05 units each frame; the step ignores
 * deltaTime, so speed follows frame rate.
 */
using UnityEngine;

public class monsterWalk : MonoBehaviour
{
    public GameObject Player;
    private float speed;
    public int movetrigger;
    bool Walking = true;
    void Update()
    {
        if (movetrigger == 1)
        {
            speed = 0.05f;
            transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, speed);
        }
    }
}
