/*
 * When movetrigger is 1, moves toward the player while the game clock is running, and stops
 * walking for good once the player first shoots.
 */
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
    public GameObject Player;
    private GameObject enemy;
    private float speed;
    public int movetrigger;
    bool Walking = true;
    void Update()
    {
        if (movetrigger == 1)
        {
            if (Walking)
            {
                if (guimanager.instance.stoptime == false)
                {
                    transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, speed);

                    // speed starts at 0, so the first moving frame does not move; from then on
                    // each frame steps one unit.
                    speed = 1;
                }
            }
            if (Gunscript.instance.playershoot == true)
            {
                Walking = false;
            }
        }
    }
}
