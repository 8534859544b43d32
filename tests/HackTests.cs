/*
 * Checks the hack and door gadgets by moving a player, ball or enemy onto trigger colliders and
 * running frames so the components react. HackGame builds the ball-in-maze mini-game under a given
 * system object: moving the ball onto the goal wins it, and moving it onto a Wall costs a try. The
 * helpers Player, Trigger, Sound, Ui, Health, Put and Near come from GadgetScene. Each scene root
 * starts inactive so every field is wired before the first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GadgetScene;

public class HackTests : EngineTest
{
    /// <summary>
    /// Triggers only see the new position on the following frame, so every move is followed by one.
    /// </summary>
    static void MovePlayer(GameObject player, Vector3 to)
    {
        player.transform.position = to;
        EngineHost.Frame();
    }

    // The hack mini-game: a ball (tag "Ballhack") the player steers into the goal that carries T.
    static (T goal, GameObject ball) HackGame<T>(GameObject system) where T : Component
    {
        // The goal sits 100 units to the side of the system origin, apart from the ball, and T is
        // added last, after the goal's collider and the ball exist.
        var goal = Make("Goal", system);
        goal.transform.localPosition = new Vector3(100f, 0f, 0f);
        goal.AddComponent<BoxCollider>();
        var ball = Make("Ball", system);
        ball.tag = "Ballhack";
        // The ball's start at (-293, -5.79) is the point the wall test expects it to return to
        // after each lost try.
        ball.AddComponent<RectTransform>().localPosition = new Vector3(-293f, -5.79f, 0f);
        ball.AddComponent<SphereCollider>();
        return (goal.AddComponent<T>(), ball);
    }

    // A wall of the hack's maze: the ball that hits it costs a try and goes back to its start.
    static Deadhack Wall(GameObject system, GameObject ball, GameObject root)
    {
        // Each wall gets the ball's RectTransform, an error sound and the move button, which is
        // expected to be locked while the ball is out.
        var wall = Make("Wall", system);
        wall.AddComponent<BoxCollider>();
        var dead = wall.AddComponent<Deadhack>();
        (dead.ball, dead.HackError, dead.Movebtn) = ((RectTransform)ball.transform, Sound(root), Ui<Button>("Move", root));
        return dead;
    }

    [Fact]
    public void DoorPromptStartsTheHackAndTheBallInTheGoalUnlocksTheDoor()
    {
        var root = Make("Lab", null, false);
        var player = Player(root, Away);
        var door = Trigger<HackDoor>("HackDoor", root);
        (door.hand, door.HackSystem, door.StartHackSound) = (Make("Hand", root, false), Make("HackSystem", root, false), Sound(root));
        var doorLock = Trigger<DoorLock>("DoorLock", root);
        doorLock.Doortxt = Make("Doortxt", root, false);
        var (hack, ball) = HackGame<ReachHack>(door.HackSystem);
        (hack.Fadeanim, hack.HackedSystem, hack.Handgo, hack.Hand) = (Ui<Animator>("Fade", root), door.HackSystem, door.hand, door.GetComponent<BoxCollider>());
        (hack.DoorToActive, hack.SuccessSounds, hack.ballhack) = (Make("Door", root), Sound(root), Ui<Text>("Tries", root));
        hack.DoorToActive.AddComponent<BoxCollider>().enabled = false;
        root.SetActive(true);
        EngineHost.Frame();

        // Entering the door trigger shows the hand prompt and the door lock's text together.
        MovePlayer(player, Vector3.zero);
        Assert.True(door.hand.activeSelf && doorLock.Doortxt.activeSelf);
        // Pressing the prompt opens the hack, plays the start sound and hides the prompt; one
        // frame later the tries text reads 3.
        door.handfunction();
        Assert.True(door.HackSystem.activeSelf && door.StartHackSound.isPlaying && !door.hand.activeSelf);
        EngineHost.Frame();
        Assert.Equal("3", hack.ballhack.text);

        // Dropping the ball on the goal unlocks the door, enables the real door's collider and
        // fades in. It also closes the hack, hides the lock text and disables the hack door's own
        // trigger.
        ball.transform.position = hack.transform.position;
        EngineHost.Frame();
        Assert.True(hack.DoorUnlocked && hack.SuccessSounds.isPlaying && hack.DoorToActive.GetComponent<BoxCollider>().enabled);
        Assert.True(hack.Fadeanim.GetCurrentAnimatorStateInfo(0).IsName("Fade_In"));
        Assert.False(door.HackSystem.activeSelf || doorLock.Doortxt.activeSelf || door.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void EachWallHitCostsATryAndTheLastOneCostsThePlayersHealth()
    {
        var root = Make("Level", null, false);
        var hp = Health(root, runs: false);
        var system = Make("HackSystem", root);
        var (hack, ball) = HackGame<ReachHack>(system);
        (hack.Fadeanim, hack.HackedSystem, hack.ballhack) = (Ui<Animator>("Fade", root), system, Ui<Text>("Tries", root));
        var dead = Wall(system, ball, root);
        var wall = dead.gameObject;
        root.SetActive(true);
        EngineHost.Frame();

        // Tries run 3 → 2 → 1 → 0, mirrored in PlayerPrefs Reducehealth. Each hit hides the ball
        // and locks the move button; after 1 s both are back, with the ball at its start and
        // health still at 100. The hit that reaches 0 is checked without waiting: it drains the
        // health to 0 and closes the hack system.
        for (int tries = 2; tries >= 0; tries--)
        {
            ball.transform.position = wall.transform.position;
            EngineHost.Frame();
            Assert.Equal(tries, hack.Reducethehealth);
            Assert.Equal(tries, PlayerPrefs.GetInt("Reducehealth"));
            Assert.False(ball.activeSelf || dead.Movebtn.interactable);
            if (tries == 0) break;
            EngineHost.Run(1f);
            Assert.True(ball.activeSelf && dead.Movebtn.interactable && hp.Curvalue == 100f);
            Near(new Vector3(-293f, -5.79f, 0f), ball.transform.localPosition);
        }
        Assert.True(hp.Curvalue == 0f && !system.activeSelf);
    }

    [Fact]
    public void AWallHitOnThePoisonHackCostsOneOfItsTries()
    {
        var root = Make("Level", null, false);
        var system = Make("PoisonHack", root);
        var (hack, ball) = HackGame<Reachpoison>(system);
        hack.ballhack = Ui<Text>("Tries", root);
        var wall = Wall(system, ball, root).gameObject;
        root.SetActive(true);
        EngineHost.Frame();

        ball.transform.position = wall.transform.position;
        EngineHost.Frame();
        // The poison hack counts tries the same way, going from 3 to 2 after one wall hit, and
        // shows the count in the tries text.
        Assert.Equal(2, hack.Reducethehealth);
        Assert.Equal("2", hack.ballhack.text);
    }

    [Fact]
    public void PoisonHackClearsTheGasByBallOrBySkipping()
    {
        // Each finishing route runs on a reset engine and must give the same result: gas off, hack
        // closed, valve collider off and untagged, message shown and success sound playing.
        foreach (bool skip in new[] { false, true })
        {
            EngineHost.Reset();
            var root = Make("Level", null, false);
            var system = Make("PoisonHack", root);
            var (hack, ball) = HackGame<Reachpoison>(system);
            (hack.Fadeanim, hack.HackedSystem, hack.Poisononsgases) = (Ui<Animator>("Fade", root), system, Make("Gas", root));
            (hack.HandCollider, hack.Text, hack.SuccessSounds, hack.ballhack) = (Ui<BoxCollider>("Valve", root), Make("Text", root, false), Sound(root), Ui<Text>("Tries", root));
            hack.HandCollider.tag = "Hand";
            root.SetActive(true);
            EngineHost.Frame();

            if (skip) hack.SkipOption();
            else ball.transform.position = hack.transform.position;
            EngineHost.Frame();
            Assert.False(hack.Poisononsgases.activeSelf || system.activeSelf || hack.HandCollider.enabled);
            Assert.True(hack.Text.activeSelf && hack.SuccessSounds.isPlaying);
            Assert.Equal("Untagged", hack.HandCollider.tag);
        }
    }

    [Fact]
    public void RemovingThePoisonHidesItsPromptForGoodAndClearsTheMessage()
    {
        var root = Make("Level", null, false);
        var player = Player(root, Away);
        var valve = Trigger<Removepoison>("Valve", root);
        (valve.Hand, valve.poison, valve.Sound3) = (Make("Hand", root, false), Make("Poison", root), Sound(root));
        valve.Text = Ui<Text>("Text", root, false).gameObject;
        root.SetActive(true);
        EngineHost.Frame();

        // Entering shows the prompt. HandFunction then removes the poison and the prompt and shows
        // the message with its fixed text.
        MovePlayer(player, Vector3.zero);
        Assert.True(valve.Hand.activeSelf);
        valve.HandFunction();
        Assert.False(valve.poison.activeSelf || valve.Hand.activeSelf);
        Assert.True(valve.Text.activeSelf && valve.Sound3.isPlaying);
        Assert.Equal("I hope poison removed now !", valve.Text.GetComponent<Text>().text);
        // Leaving and coming back no longer brings the prompt up, and the message hides itself
        // within 2 s.
        MovePlayer(player, Away);
        MovePlayer(player, Vector3.zero);
        Assert.False(valve.Hand.activeSelf);
        EngineHost.Run(2f);
        Assert.False(valve.Text.activeSelf);
    }

    [Fact]
    public void DoorsOpenForPlayersAndEnemiesAndTheFirstToLeaveClosesThem()
    {
        var root = Make("Level", null, false);
        var player = Player(root, Away);
        var enemy = Player(root, Away);
        enemy.tag = "Enemy";
        var door = Trigger<Doors>("Door", root);
        (door.anim, door.DoorSounds) = (door.gameObject.AddComponent<Animator>(), Sound(root));
        var plain = Trigger<Doors>("PlainDoor", root);
        (plain.DoorSounds, plain.transform.position) = (Sound(root), new Vector3(10f, 0f, 0f));
        var gate = Make("Gate", root);
        var closer = Trigger<doorclose>("Closer", gate);
        Put(gate, -10f, 0f);
        root.SetActive(true);
        EngineHost.Frame();

        // The door opens for the player and plays its sound. When an Enemy enters and the player
        // then leaves, Open is cleared even though the enemy is still inside.
        MovePlayer(player, Vector3.zero);
        Assert.True(door.anim.GetBool("Open") && door.DoorSounds.isPlaying);
        MovePlayer(enemy, Vector3.zero);
        MovePlayer(player, Away);
        Assert.False(door.anim.GetBool("Open"));
        // PlainDoor has no Animator but still plays its sound for an enemy.
        MovePlayer(enemy, plain.transform.position);
        Assert.True(plain.DoorSounds.isPlaying);

        // An enemy reaching the closer leaves the gate in place; the player reaching it destroys
        // the gate.
        MovePlayer(enemy, closer.transform.position);
        Assert.True(gate != null);
        MovePlayer(player, closer.transform.position);
        Assert.True(gate == null);
    }

    [Fact]
    public void LastSoldierStandingAsksForTheSignalAndThenStopsCountingAsAnEnemy()
    {
        var root = Make("Level", null, false);
        var player = Player(root, Away);
        var other = Make("Soldier", root);
        other.tag = "Enemy";
        // The ally carries the Enemy tag like the other soldier.
        var inform = Trigger<InformSoldier>("Ally", root);
        inform.tag = "Enemy";
        (inform.hand, inform.Signaletext, inform.ObjectiveUpdate) = (Make("Hand", root, false), Make("Signal", root, false), Make("Objective", root, false));
        root.SetActive(true);
        EngineHost.Frame();

        MovePlayer(player, Vector3.zero);
        Assert.True(inform.hand.activeSelf);
        // While the other Enemy is active, pressing the prompt shows neither the signal nor the
        // objective. Once that soldier is gone, the next frame shows the objective update.
        inform.handfunction();
        Assert.False(inform.Signaletext.activeSelf || inform.ObjectiveUpdate.activeSelf);
        other.SetActive(false);
        EngineHost.Frame();
        Assert.True(inform.ObjectiveUpdate.activeSelf);
        // Pressing again shows the signal, which hides after 1 s as the ally drops its Enemy tag.
        // The objective hides 3 s later, and EnemiesLeft ends at 0.
        inform.handfunction();
        Assert.True(inform.Signaletext.activeSelf);
        EngineHost.Run(1f);
        Assert.False(inform.Signaletext.activeSelf);
        Assert.Equal("Untagged", inform.tag);
        EngineHost.Run(3f);
        Assert.False(inform.ObjectiveUpdate.activeSelf);
        Assert.Equal(0, inform.EnemiesLeft);
    }
}
