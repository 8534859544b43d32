/*
 * Follows a story that types its lines one after another in the menu scene and then hands over to
 * the missions menu. Story attaches Textwrite with an animator, five text lines, five voice
 * sources and the menu objects it switches at the end. The test reads typed text, playing voices,
 * active states, the DialogueAppear flag and the camera's field of view at set times.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : EngineTest
{
    static Textwrite Story(MenuScene scene)
    {
        var go = Make("Story", scene.root);
        var story = go.AddComponent<Textwrite>();
        story.anim = go.AddComponent<Animator>();
        Text Line(int i) => Make("Line" + i, go).AddComponent<Text>();
        AudioSource Voice(int i) => Make("Voice" + i, go).AddComponent<AudioSource>();
        (story.command, story.SecondCommand, story.thirdCommand, story.FourthCommand, story.fifthCommand) = (Line(1), Line(2), Line(3), Line(4), Line(5));
        (story.Dialogue1, story.Dialogue2, story.Dialogue3, story.Dialogue4, story.Dialogue5) = (Voice(1), Voice(2), Voice(3), Voice(4), Voice(5));
        story.Canvasoriginal = scene.menu.Canvasorig;
        story.Levelmenu = scene.menu.Campaignmenu;
        story.Mainmenu = scene.menu.Homemenu;
        story.Droneship = Make("Droneship", scene.root);
        return story;
    }

    [Fact]
    public void StoryTypesItsLinesInTurnThenOpensTheMissions()
    {
        var scene = MenuScene.Build();
        var story = Story(scene);
        scene.menu.Canvasorig.SetActive(false);
        var camera = scene.camera.GetComponent<Camera>();
        // Narrowed to 35 so that the reset to 60 at the end is visible.
        camera.fieldOfView = 35;
        scene.Activate();

        // Text appears one character per frame: "C" after the first frame, "Ca" after the second.
        EngineHost.Frame();
        Assert.Equal("C", story.command.text);
        EngineHost.Frame();
        Assert.Equal("Ca", story.command.text);
        Assert.True(story.Dialogue1.isPlaying);
        // The first line is complete by about 6.8 s; at about 7 s it hides, the second line starts
        // with its voice, and StoryOpen is set.
        EngineHost.Run(6.8f);
        Assert.EndsWith("darkness everywhere !", story.command.text);
        Assert.Null(story.SecondCommand.text);
        EngineHost.Run(0.2f);
        Assert.False(story.command.gameObject.activeSelf);
        Assert.StartsWith("th", story.SecondCommand.text);
        Assert.True(story.Dialogue2.isPlaying);
        Assert.True(story.anim.GetBool("StoryOpen"));

        // The fifth line is done at about 25.8 s; 0.3 s later the original canvas and campaign
        // menu show, the home menu and drone ship hide, and DialogueAppear becomes 1.
        EngineHost.Run(18.7f);
        Assert.Equal("Thank You Captain ! ", story.fifthCommand.text);
        Assert.False(story.FourthCommand.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("DialogueAppear"));
        Assert.False(scene.menu.Campaignmenu.activeSelf);
        EngineHost.Run(0.3f);
        Assert.False(story.fifthCommand.gameObject.activeSelf);
        Assert.True(scene.menu.Canvasorig.activeSelf);
        Assert.True(scene.menu.Campaignmenu.activeSelf);
        Assert.False(scene.menu.Homemenu.activeSelf);
        Assert.False(story.Droneship.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DialogueAppear"));
        Assert.Equal(60f, camera.fieldOfView);

        // With DialogueAppear now 1, a fresh story types nothing and plays no voice.
        var again = Story(scene);
        EngineHost.Run(1f);
        Assert.Null(again.command.text);
        Assert.False(again.Dialogue1.isPlaying);
    }
}
