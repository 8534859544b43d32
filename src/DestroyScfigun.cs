/*
 * Hides this object as soon as the Gunscript singleton reports that the player has shot.
 */
using UnityEngine;

public class DestroyScfigun : MonoBehaviour
{
   
    void Update()
    {
        if(Gunscript.instance != null)
        {
            if (Gunscript.instance.playershoot == true)
            {
                gameObject.SetActive(false);
            }
        }
       
     
    }
}
