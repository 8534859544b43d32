// Stand-in for the character "Actions" animation helper that EnemyFiring and Walk call: each action plays
// the state of the same name on this object's Animator.
using UnityEngine;

public class Actions : MonoBehaviour
{
    public void Attack() { GetComponent<Animator>().Play("Attack"); }

    public void Walk() { GetComponent<Animator>().Play("Walk"); }
}
