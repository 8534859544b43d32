/*
 * Toggles the multiplayer menu buttons from a sign-in result: success disables sign-in and enables
 * match creation and sign-out, failure does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPMenuController : MonoBehaviour
{
    public RealTimeMultiplayer RTM;

    public Button Signinbtn;
    public Button Signoutbtn;
    public Button Creatematchbtn;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any RealTimeMultiplayer assigned in the Inspector with a new instance each time
        // Start runs.
        RTM = new RealTimeMultiplayer();
    }

    public void Signedin(bool success)
    {
        if (success)
        {
            Signinbtn.interactable = false;
            Creatematchbtn.interactable = true;
            Signoutbtn.interactable = true;
        }
        else
        {
            Signinbtn.interactable = true;
            Creatematchbtn.interactable = false;
            Signoutbtn.interactable = false;
        }
        
    }
    
}
