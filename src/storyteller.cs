/*
 * Declares an empty component whose Start method does nothing.
 */
using UnityEngine;
public class storyteller : MonoBehaviour
{
	
	void Start ()
	{
		
	}
}
