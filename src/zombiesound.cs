/*
 * Caches the object's AudioSource at Start; volumes plays one clip picked at random from audios as
 * a one-shot.
 */
using UnityEngine;

public class zombiesound : MonoBehaviour {

	[SerializeField]
	AudioClip[] audios;
	AudioSource aud;

	void Start () {
		aud = GetComponent<AudioSource> ();
	}

	void volumes()
	{
		AudioClip clip = GetRandomClip ();
		aud.PlayOneShot (clip);
	}
	AudioClip GetRandomClip()
	{
		return audios [Random.Range (0, audios.Length)];
	}
}
