/*
 * Quit asks Unity to close the built player; the editor's play mode ignores it.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
