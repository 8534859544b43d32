/*
 * Keeps its Animator in the "Wary" state by calling Play on it every frame.
 */
using UnityEngine;
public class HelicopterEnemy : MonoBehaviour
{

    public Animator anim;
    void Start ()
    {
		
	}
	
    void Update ()
    {

        anim.Play("Wary");
    }
}
