/*
 * Covers the loading screen, the spinner, the multiplayer sign-in buttons and the floating name
 * tags. Loading opens the Loading scene and builds an inactive LoadingScreen, setting its fields
 * before it wakes. The tests then run time and check the bar fill, the help panel and which scene
 * is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : EngineTest
{
    static LoadingScreen Loading(float seconds)
    {
        // Opened first so a later load of Shopmenu shows up as a change of active scene.
        EngineHost.OpenScene("Loading", 0);
        var loading = Make("LoadingScreen", null, false).AddComponent<LoadingScreen>();
        loading.loadingtime = seconds;
        loading.loadingbars = Make("Bar", loading.gameObject).AddComponent<Image>();
        loading.HelpPanel = Make("HelpPanel", loading.gameObject, false);
        loading.gameObject.SetActive(true);
        return loading;
    }

    [Fact]
    public void TheBarFillsOverTheLoadingTimeThenOpensTheMenu()
    {
        var loading = Loading(5);
        EngineHost.Run(4.5f);
        // 4.5 of 5 seconds gives a fill near 4.5 / 5 = 0.9, and the scene has not changed yet.
        Assert.InRange(loading.loadingbars.fillAmount, 0.88f, 0.92f);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // Past 5 s the bar is full, Shopmenu is active, and help never appeared.
        EngineHost.Run(0.6f);
        Assert.Equal(1f, loading.loadingbars.fillAmount);
        Assert.Equal("Shopmenu", SceneManager.GetActiveScene().name);
        Assert.False(loading.HelpPanel.activeSelf);
    }

    [Fact]
    public void WithoutANetworkItWaitsAndShowsHelpAt10sUnlessOfflineModeIsBought()
    {
        // With no network the bar stays empty and the load waits; help appears between 9.9 and
        // 10.1 s.
        EngineHost.SetInternetReachability(NetworkReachability.NotReachable);
        var loading = Loading(5);
        EngineHost.Run(9.9f);
        Assert.Equal(0f, loading.loadingbars.fillAmount);
        Assert.False(loading.HelpPanel.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(loading.HelpPanel.activeSelf);
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);

        // Buying offline mode lets the waiting load finish within 5.1 s more.
        PlayerPrefs.SetInt("OFFLINEMODE", 1);
        EngineHost.Run(5.1f);
        Assert.Equal("Shopmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingMotionSpinsAboutZAtItsSpeed()
    {
        var spinner = Make("Spinner").AddComponent<LoadingMotion>();
        spinner.speed = 90;
        EngineHost.Run(1f);
        // 90 degrees per second for 1 s gives a z angle of 90.
        Assert.Equal(90f, spinner.transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void SignInResultSetsTheThreeButtons()
    {
        var mp = Make("MPMenu", null, false).AddComponent<MPMenuController>();
        mp.Signinbtn = Make("Signin", mp.gameObject).AddComponent<Button>();
        mp.Signoutbtn = Make("Signout", mp.gameObject).AddComponent<Button>();
        mp.Creatematchbtn = Make("Creatematch", mp.gameObject).AddComponent<Button>();
        mp.gameObject.SetActive(true);
        EngineHost.Frame();

        // Signed in: sign-in off, sign-out and create-match on; signed out is the reverse.
        mp.Signedin(true);
        Assert.Equal((false, true, true), (mp.Signinbtn.interactable, mp.Signoutbtn.interactable, mp.Creatematchbtn.interactable));
        mp.Signedin(false);
        Assert.Equal((true, false, false), (mp.Signinbtn.interactable, mp.Signoutbtn.interactable, mp.Creatematchbtn.interactable));
    }

    [Fact]
    public void NameTagFollowsItsPlayerAndFacesAwayFromTheCamera()
    {
        var cam = Make("Camera");
        var first = Make("Player1");
        var second = Make("Player2");
        first.transform.position = new Vector3(3, 0, 0);
        second.transform.position = new Vector3(0, 2, 10);
        var tags = new MPname[2];
        for (int i = 0; i < 2; i++)
        {
            tags[i] = Make("Name" + i, null, false).AddComponent<MPname>();
            // Naming value 0 makes the tag follow FirstPlayer, and value 1 makes it follow
            // SecondPlayer.
            tags[i].pname = (MPname.naming)i;
            (tags[i].cam, tags[i].FirstPlayer, tags[i].SecondPlayer) = (cam.transform, first, second);
            tags[i].gameObject.SetActive(true);
        }
        EngineHost.Frame();
        // The second player moves after the first frame, so the tags must keep following rather
        // than only take their start positions.
        second.transform.position = new Vector3(0, 2, 5);
        EngineHost.Frame();

        Assert.Equal(first.transform.position, tags[0].transform.position);
        Assert.Equal(second.transform.position, tags[1].transform.position);
        // The camera sits at the origin, so facing away from it means forward equals the direction
        // from the camera to each player: (3,0,0) normalizes to right, and (0,2,5) to its own unit
        // vector.
        Assert.True(Vector3.Distance(Vector3.right, tags[0].transform.forward) < 1e-3f);
        Assert.True(Vector3.Distance(new Vector3(0, 2, 5).normalized, tags[1].transform.forward) < 1e-3f);
    }
}
