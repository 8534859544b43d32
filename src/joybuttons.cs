/*
 * Declares a component whose Start and Update are empty, so it does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class joybuttons : MonoBehaviour
{

    void Start ()
    {

    }

    void Update ()
    {
	
	}
}
