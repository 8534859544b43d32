/*
 * Reveals the hidden mesh once, when the player comes within distance units, by enabling the
 * renderer, playing the sound and setting "Lerp".
 */
using UnityEngine;
public class HologramFunctinality : MonoBehaviour
{
    public Transform player;
    public int distance=6;
    public SkinnedMeshRenderer SMR;
    public Animator anim;
    public AudioSource sound;
    private bool Playingsound;
    private bool OnceActivation;
	void Start ()
    {
        Playingsound = false;
	}
	
	
	void Update ()
    {
		
        if (Vector3.Distance(player.position,transform.position)<distance && !OnceActivation)
        {
            SMR.enabled = true;
            if(!Playingsound)
            {
                sound.Play();
                Playingsound = true;
            }
            anim.SetBool("Lerp", true);
            // This stops the check after the first trigger, so walking away does not undo
            // anything.
            OnceActivation = true;
        }

    }
}
