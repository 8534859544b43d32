/*
 * Exposes a static ins that plays this object's AudioSource on demand. The first instance to wake
 * sets ins, and an AudioSource must sit on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class putawaysound : MonoBehaviour {

    public static putawaysound ins;

    private AudioSource defaultsound;
	// Use this for initialization
	void Awake () {
	
        if(ins == null)
        {
            ins = this;
        }

      defaultsound = GetComponent<AudioSource>();
	}
	
    public void soundbydefault()
    {
        defaultsound.Play();
    }
}
