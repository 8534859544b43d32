/*
 * Checks the dialogue flow from start to end. It covers managers that show a speaker's name and
 * type out sentences, and triggers started by a method call, by a tagged player entering a trigger
 * zone or by being activated. It also covers story scripts that show lines, play sounds and toggle
 * objects on timers. Each test first sets root, since Ui, Zone and Manager hang their objects
 * under it, then builds everything while root is inactive and activates it. Player and Walk share
 * the player field: Walk teleports that collider and runs one frame so overlaps register.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DialogueTests : EngineTest
{
    /// <summary>
    /// root is the default parent for every helper and must be assigned before any of them is
    /// called; player is set by Player and moved by Walk.
    /// </summary>
    GameObject root, player;

    T Ui<T>(string name, GameObject parent = null, bool active = true) where T : Component => Make(name, parent ?? root, active).AddComponent<T>();
    /// <summary>
    /// Each new object is made from its field's name. GetField without binding flags finds only
    /// public fields, so a misspelt name gives null and a NullReferenceException on SetValue.
    /// </summary>
    static void Wire<T>(object target, System.Func<string, T> make, params string[] fields)
    {
        foreach (var field in fields) target.GetType().GetField(field).SetValue(target, make(field));
    }
    /// <summary>
    /// Reads activeSelf, so a line counts as shown even under an inactive parent.
    /// </summary>
    static bool Shown(Component text) => text.gameObject.activeSelf;
    static Dialogue Lines(string name, params string[] lines) => new Dialogue { name = name, sentences = lines };

    /// <summary>
    /// The dialogue box is hidden with the name and line texts inside it, the UI is visible and
    /// PauseBtn is hidden, which is the opposite of the state a finished dialogue leaves.
    /// </summary>
    DialogueManager Manager()
    {
        var manager = Ui<DialogueManager>("DialogueManager");
        manager.Dialoguebox = Make("Dialoguebox", root, false);
        manager.nameText = Ui<Text>("Name", manager.Dialoguebox);
        manager.dialogueText = Ui<Text>("Line", manager.Dialoguebox);
        manager.UI = Make("UI", root);
        manager.PauseBtn = Make("PauseBtn", root, false);
        return manager;
    }

    // A trigger zone at x; the player (a plain collider) starts away from every zone.
    T Zone<T>(float x) where T : Component
    {
        // Box colliders default to one unit, so zones ten apart on x never overlap each other or
        // the player, who starts at −10.
        var zone = Make(typeof(T).Name, root);
        zone.transform.position = new Vector3(x, 0, 0);
        zone.AddComponent<BoxCollider>().isTrigger = true;
        return zone.AddComponent<T>();
    }

    void Walk(float x)
    {
        // Teleports instead of moving, so each call is a single step into or out of a zone.
        player.transform.position = new Vector3(x, 0, 0);
        EngineHost.Frame();
    }

    GameObject Player()
    {
        player = Make("Player", root);
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.transform.position = new Vector3(-10, 0, 0);
        return player;
    }

    [Fact]
    public void TutorialFinishOpensTheChapterDialogueAndGivesBackTheControls()
    {
        root = Make("Tutorial", null, false);
        var manager = Manager();
        var trigger = Ui<DialogueTrigger>("DialogueTrigger");
        trigger.Dialogue = manager.Dialoguebox;
        trigger.UI = manager.UI;
        trigger.chapter1txt = Make("Chapter1", root, false);
        trigger.hinttxt = Make("Hint", root, false);
        trigger.Tutgameobject = Make("TutorialHints", root);
        trigger.dialogue = Lines("Captain", "Hello there", "Go");
        Wire(trigger, n => Ui<Animator>(n), "Tutanim", "anim1", "anim3", "anim4", "imganim1", "imganim3", "imganim4");
        var buttons = new[] { trigger.FireBtn = Ui<Button>("Fire"), trigger.crouchBtn = Ui<Button>("Crouch"), trigger.bombbtn = Ui<Button>("Bomb") };
        // Controls start disabled so the test can see the tutorial finish turn them back on.
        foreach (var button in buttons) button.enabled = false;
        trigger.Joystickimg = Ui<Image>("Joystick");
        var knob = Ui<Image>("Knob", trigger.Joystickimg.gameObject);
        trigger.Joystickimg.raycastTarget = knob.raycastTarget = false;
        root.SetActive(true);
        EngineHost.Frame();

        // The flags flip at once, but the dialogue box only appears between 1.9 s and 2.1 s later.
        trigger.playtutanim();
        Assert.True(trigger.tutcompleted && trigger.Tutanim.GetBool("tutfinish") && trigger.imganim4.GetBool("fadeimg"));
        EngineHost.Run(1.9f);
        Assert.False(manager.Dialoguebox.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(manager.Dialoguebox.activeSelf && trigger.chapter1txt.activeSelf && trigger.hinttxt.activeSelf);
        // The chapter title and hint appear, while the tutorial hints and the UI stay hidden
        // during the dialogue.
        Assert.False(trigger.Tutgameobject.activeSelf || manager.UI.activeSelf);
        Assert.True(System.Array.TrueForAll(buttons, b => b.enabled) && trigger.Joystickimg.raycastTarget && knob.raycastTarget);
        Assert.Equal("Captain", manager.nameText.text);
        // "Hello there" has 11 characters, so a length of 1 to 10 shows the first sentence
        // part-way through typing.
        Assert.True(manager.dialogueText.text.Length is > 0 and < 11, "typing the first line");

        // The next line cuts the one still typing.
        manager.DisplayNextSentence();
        // Half a second types "Go" in full, with nothing left over from the cut line.
        EngineHost.Run(0.5f);
        Assert.Equal("Go", manager.dialogueText.text);
        // With no sentences left, the call ends the dialogue: the box is hidden and the UI and
        // pause button are shown again.
        manager.DisplayNextSentence();
        Assert.True(manager.UI.activeSelf && manager.PauseBtn.activeSelf && !manager.Dialoguebox.activeSelf);
    }

    [Fact]
    public void PlayerContactAndAnActivatedBriefingStartTheirDialogues()
    {
        root = Make("Level", null, false);
        var manager = Manager();
        var zone = Zone<DialogueTriggerNEw>(0);
        zone.Dialogue = manager.Dialoguebox;
        zone.dialogue = Lines("Sergeant", "Cover me");
        // The player is tagged Ally first, so the first entry shows that the zone ignores
        // colliders not tagged Player.
        Player().tag = "Ally";
        root.SetActive(true);
        EngineHost.Frame();

        Walk(0);
        Assert.False(manager.Dialoguebox.activeSelf);
        // The player leaves and is retagged before re-entering, because a trigger enter event only
        // fires when an overlap begins.
        Walk(-10);
        player.tag = "Player";
        Walk(0);
        Assert.True(manager.Dialoguebox.activeSelf);
        // Half a second is long enough for "Cover me" to finish typing.
        EngineHost.Run(0.5f);
        Assert.Equal("Cover me", manager.dialogueText.text);

        // Made inactive with its dialogue set, so the activation itself starts the briefing.
        var briefing = Ui<Dialoguetrigger>("Briefing", root, false);
        briefing.Dialogue = Lines("Colonel", "Move out");
        briefing.gameObject.SetActive(true);
        EngineHost.Run(0.5f);
        Assert.Equal(("Colonel", "Move out"), (manager.nameText.text, manager.dialogueText.text));

        // A briefing that loads with the scene, ahead of its manager.
        EngineHost.Reset();
        // The briefing component is added before the manager exists, and both wake in the same
        // SetActive call; the test still expects its line to reach the manager.
        root = Make("Level", null, false);
        Ui<Dialoguetrigger>("Briefing").Dialogue = Lines("Colonel", "Hold");
        manager = Manager();
        root.SetActive(true);
        EngineHost.Run(0.5f);
        Assert.Equal("Hold", manager.dialogueText.text);
    }

    [Fact]
    public void LastMissionDialogueEndsInShopmenu()
    {
        root = Make("LastMission", null, false);
        var manager = Ui<LastMissionDialogueManager>("Manager");
        manager.Dialoguebox = Make("Box", root);
        manager.nameText = Ui<Text>("Name");
        manager.dialogueText = Ui<Text>("Line");
        var last = Ui<LastMissionDialogue>("LastMissionDialogue");
        last.DialoguesShow = Make("Show", root, false);
        last.dialogue = Lines("Pilot", "We did it");
        root.SetActive(true);
        EngineHost.Frame();

        // TriggerDialogue shows DialoguesShow, and the last-mission manager then types the line.
        last.TriggerDialogue();
        Assert.True(last.DialoguesShow.activeSelf);
        EngineHost.Run(0.5f);
        Assert.Equal("We did it", manager.dialogueText.text);
        // The only sentence is already shown, so this call ends the dialogue, hiding the box and
        // switching to Shopmenu.
        manager.DisplayNextSentence();
        Assert.False(manager.Dialoguebox.activeSelf);
        Assert.Equal("Shopmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TellStorySpeaksOnItsTimersAndSetsTheZombieOn()
    {
        root = Make("Story", null, false);
        var story = Ui<TellStory>("TellStory");
        story.Dialogues = Ui<Text>("Dialogues");
        Wire(story, n => Ui<AudioSource>(n), "Sound1", "Sound2");
        var zombie = story.dangerzombie = Make("Zombie", root);
        // A player 100 units away gives ZombieLook and dangerzombie a distant target.
        var far = Make("Player", root).transform;
        far.position = new Vector3(0, 0, 100);
        zombie.AddComponent<ZombieLook>().player = far;
        var chase = zombie.AddComponent<dangerzombie>();
        chase.player = far;
        // Starts disabled so the timer turning it on is observable.
        chase.enabled = false;
        root.SetActive(true);

        // The runs add up: nothing is shown by 2.1 s, and the first line plays with Sound1 by 11.1
        // s. By 13.1 s the chase is on, ZombieLook is off and the line is hidden. The second line
        // plays with Sound2 by 17.1 s and is hidden again by 19.1 s.
        EngineHost.Run(2.1f);
        Assert.False(Shown(story.Dialogues));
        EngineHost.Run(9f);
        Assert.True(Shown(story.Dialogues) && story.Sound1.isPlaying && story.Dialogues.text == "Oh Shit ! Zombie");
        EngineHost.Run(2f);
        Assert.True(chase.enabled && !zombie.GetComponent<ZombieLook>().enabled && !Shown(story.Dialogues));
        EngineHost.Run(4f);
        Assert.True(Shown(story.Dialogues) && story.Sound2.isPlaying && story.Dialogues.text == "I need to go Alone Now");
        EngineHost.Run(2f);
        Assert.False(Shown(story.Dialogues));
    }

    [Fact]
    public void ZonesShowTheirLinesWhenThePlayerEnters()
    {
        root = Make("Level", null, false);
        Player();
        // Zones sit at x = 10, 20, 30 and 40, one per story script, so each Walk enters at most
        // one.
        var hack = Zone<scfi3Story>(10);
        hack.Dialogue = Ui<Text>("HackLine", null, false);
        Wire(hack, n => Ui<AudioSource>(n), "sound6", "sound7");
        var poison = Zone<ZombieStoryShare>(20);
        poison.changetxt = Ui<Text>("PoisonLine");
        poison.TimetoChangethetxt = 1f;
        poison.Stopthegas = Make("Objective", root, false);
        poison.Sound2 = Ui<AudioSource>("Sound2");
        var bomb = Zone<StickyBombActivation>(30);
        bomb.StickBomb = Make("StickBomb", root, false);
        bomb.Dialoguetxt = Ui<Text>("BombLine", null, false);
        bomb.Tut = Make("BombTut", root, false);
        bomb.Sound5 = Ui<AudioSource>("Sound5");
        var more = Zone<MoreDialogues>(40);
        more.NewDialogueStart = Make("NewDialogue", root, false);
        more.Firebtn = Make("Fire", root);
        more.TimerForobjects = 2f;
        root.SetActive(true);

        // With the player away, 1.1 s pass beyond the poison zone's 1 s TimetoChangethetxt and its
        // text stays hidden.
        EngineHost.Run(1.1f);
        Assert.False(Shown(poison.changetxt));
        Walk(10);
        Assert.True(Shown(hack.Dialogue) && hack.sound7.isPlaying);
        Walk(-10);
        Assert.False(Shown(hack.Dialogue));
        // A second entry shows nothing, so the hack line appears only on the first entry.
        Walk(10);
        Assert.False(Shown(hack.Dialogue));

        Walk(20);
        Assert.Equal("Ah Poison ! There Must be some way to remove this ", poison.changetxt.text);
        // The poison zone disables its own collider on entry, so it gets no further trigger
        // events.
        Assert.False(poison.GetComponent<BoxCollider>().enabled);
        // 5 s after entry the objective is up and the poison text is gone. 3 s later the objective
        // is hidden and the hack line returns with sound6, though the player is still at x = 20.
        EngineHost.Run(5f);
        Assert.True(poison.Stopthegas.activeSelf && !Shown(poison.changetxt));
        EngineHost.Run(3f);
        Assert.False(poison.Stopthegas.activeSelf);
        Assert.True(Shown(hack.Dialogue) && hack.sound6.isPlaying);

        Walk(30);
        // One entry shows the bomb, its line and the tutorial together and plays the sound.
        Assert.True(bomb.StickBomb.activeSelf && Shown(bomb.Dialoguetxt) && bomb.Tut.activeSelf && bomb.Sound5.isPlaying);
        EngineHost.Run(2.1f);
        Assert.False(Shown(bomb.Dialoguetxt));
        // Leaving the zone takes the sticky bomb away again.
        Walk(-10);
        Assert.False(bomb.StickBomb.activeSelf);

        Walk(40);
        // Stopmoving is set on entry. Once TimerForobjects (2 s) passes it clears, the dialogue
        // hides, the fire button shows and the collider is disabled.
        Assert.True(more.NewDialogueStart.activeSelf && more.Stopmoving);
        EngineHost.Run(2.1f);
        Assert.True(more.Firebtn.activeSelf && !more.NewDialogueStart.activeSelf && !more.Stopmoving && !more.GetComponent<BoxCollider>().enabled);

        var opening = Ui<MoreDialogues>("Opening", null, false);
        opening.NewDialogueStart = more.NewDialogueStart;
        opening.Firebtn = more.Firebtn;
        // oninstart runs the dialogue on the object's first frame with no zone entry, hiding the
        // fire button and setting timeScale to 0.
        opening.oninstart = true;
        opening.gameObject.SetActive(true);
        EngineHost.Frame();
        Assert.True(opening.NewDialogueStart.activeSelf && !opening.Firebtn.activeSelf && Time.timeScale == 0f);
        // The 5 s wait ends even though timeScale is 0 throughout it, and timeScale is then back
        // at 1.
        EngineHost.Run(5.1f);
        Assert.True(!opening.NewDialogueStart.activeSelf && opening.Firebtn.activeSelf && Time.timeScale == 1f);
    }

    [Fact]
    public void AllAboutStoryArmsThePlayerAndEndsWhenBothEnemiesAreGone()
    {
        root = Make("Story", null, false);
        var story = Ui<AllAboutStory>("AllAboutStory");
        story.anim = Ui<Animator>("Eyes");
        // The ending object is an inactive child of the Eyes animator's object.
        var ending = Make("ToBeContinued", story.anim.gameObject, false);
        Wire(story, n => Make(n, root, false), "HurtImage", "TakeTheGunTxtbtn", "Guninhand", "Firebtn", "Firetxt", "Crosshair", "GuiCanavas");
        story.Gunhasbeentaken = Make("Gunhasbeentaken", root);
        story.Enemies = new[] { Make("Enemy1", root), Make("Enemy2", root) };
        story.TakeGuns = Ui<Animator>("Hands");
        var arms = Ui<Animator>("Arms", story.TakeGuns.gameObject);
        // The hands and arms animators start disabled so their later enabling is observable.
        story.TakeGuns.enabled = arms.enabled = false;
        Wire(story, n => Ui<AudioSource>(n), "loopSound", "First", "Second");
        root.SetActive(true);

        // By 3.1 s the eyes are open and the loop is playing; by 6.1 s the hurt image and the
        // take-gun prompt are shown.
        EngineHost.Run(3.1f);
        Assert.True(story.anim.GetBool("Open") && story.loopSound.isPlaying && !story.HurtImage.activeSelf);
        EngineHost.Run(3f);
        Assert.True(story.HurtImage.activeSelf && story.TakeTheGunTxtbtn.activeSelf);

        story.GunTaken();
        Assert.True(story.TakeGuns.enabled && story.TakeGuns.GetBool("TakeGun"));
        // 2.1 s after GunTaken both gun objects are hidden. By 4.1 s the HUD, gun, crosshair and
        // fire controls are back and the hands animator is off, and the fire hint hides 2.1 s
        // after that.
        EngineHost.Run(2.1f);
        Assert.False(story.Gunhasbeentaken.activeSelf || story.Guninhand.activeSelf);
        EngineHost.Run(2f);
        Assert.True(story.GuiCanavas.activeSelf && story.Guninhand.activeSelf && story.Crosshair.activeSelf && story.Firebtn.activeSelf && story.Firetxt.activeSelf);
        Assert.False(story.TakeGuns.enabled || story.TakeTheGunTxtbtn.activeSelf);
        EngineHost.Run(2.1f);
        Assert.False(story.Firetxt.activeSelf);

        // One enemy gone changes nothing. Only after the second is destroyed do the arms play dead
        // and the eyes, gun, fire button and loop sound stop.
        Object.Destroy(story.Enemies[0]);
        EngineHost.Run(0.1f);
        Assert.True(story.Guninhand.activeSelf);
        Object.Destroy(story.Enemies[1]);
        EngineHost.Run(0.1f);
        Assert.True(arms.enabled && arms.GetBool("dead"));
        Assert.False(story.anim.GetBool("Open") || story.Guninhand.activeSelf || story.Firebtn.activeSelf || story.loopSound.isPlaying);
        EngineHost.Run(4f);
        Assert.True(ending.activeSelf);

        story.TobeContinued();
        // ANDing the two keys gives 1 when both hold 1, and 0 if either is missing, since GetInt
        // returns 0 for an absent key.
        Assert.Equal(1, PlayerPrefs.GetInt("DialogueAppear") & PlayerPrefs.GetInt("Levelmenuactivation"));
        Assert.Equal("Shopmenu", SceneManager.GetActiveScene().name);
    }
}
