/*
 * Drives the game's input components (two joystick kinds, two swipe camera turners, weapon
 * switching and a wheel controller) by feeding pointer events, touches, axes and keys through
 * EngineHost and stepping frames. It then checks vectors, transforms, active flags and animator
 * parameters. Each test builds its hierarchy under a root made with the inactive flag, wires the
 * component's fields, and only then activates the root, so the components wake with their
 * references set. Local helpers clear an axis or key after the frame it was set for, so each call
 * counts as one step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static GadgetScene;

public class ControlTests : EngineTest
{
    /// <summary>
    /// Surfaces MultiJoystick's inputVector through Stick so assertions can read the stick value
    /// directly.
    /// </summary>
    class ProbeJoystick : MultiJoystick { public Vector2 Stick => inputVector; }

    /// <summary>
    /// Counts calls to onTouchBegan3D; the swipe test expects exactly one after a touch begins over
    /// the box's collider.
    /// </summary>
    class TouchTarget : MonoBehaviour
    {
        public int touched;
        void onTouchBegan3D() => touched++;
    }

    /// <summary>
    /// Pointer data with only a screen position set, passed straight to the joystick handlers.
    /// </summary>
    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    [Fact]
    public void VirtualJoystickTurnsAPressIntoAStickVectorAndHandsBackToTheKeysOnRelease()
    {
        var root = Make("Canvas", null, false);
        var pad = Ui<Image>("Joystick", root);
        pad.rectTransform.sizeDelta = new Vector2(200f, 200f);
        pad.transform.position = new Vector3(300f, 100f, 0f);
        var knob = Ui<Image>("Knob", pad.gameObject);
        var stick = pad.gameObject.AddComponent<VirtualJoystick>();
        stick.anim = Ui<Animator>("Arms", root);
        (stick.DesertEagle, stick.m9, stick.shotgun, stick.m4a1sopmod) = (Make("DesertEagle", root), Make("m9", root, false), Make("shotgun", root, false), Make("m4", root, false));
        root.SetActive(true);
        EngineHost.Frame();

        // Local (-50, 150) in a 200 x 200 pad.
        stick.OnPointerDown(At(250f, 250f));
        Assert.Equal(0.5f, stick.Horizontal(), 4);
        Assert.Equal(0.5f, stick.Vertical(), 4);
        // The expected knob offset is the stick value times a third of the pad size: 0.5 × 200 / 3
        // ≈ 33.3 on each axis.
        Near(new Vector3(100f / 3f, 100f / 3f, 0f), knob.rectTransform.anchoredPosition);
        Assert.True(stick.anim.GetBool("move"));
        // A drag far outside the pad keeps the vector at unit length instead of growing with the
        // distance.
        stick.OnDrag(At(1300f, 100f));
        Assert.Equal(1f, new Vector2(stick.Horizontal(), stick.Vertical()).magnitude, 4);

        // The keyboard axis is set before release. After OnPointerUp, Horizontal reads -1 from it,
        // Vertical reads 0 because that axis was never set, the knob recentres and move clears.
        EngineHost.SetAxis("Horizontal", -1f);
        stick.OnPointerUp(At(1300f, 100f));
        Assert.Equal(-1f, stick.Horizontal());
        Assert.Equal(0f, stick.Vertical());
        Near(Vector3.zero, knob.rectTransform.anchoredPosition);
        Assert.False(stick.anim.GetBool("move"));
    }

    [Fact]
    public void FloatingJoystickAppearsUnderTheFingerAndMeasuresFromThere()
    {
        var root = Make("Canvas", null, false);
        var background = Ui<RectTransform>("Background", root);
        background.sizeDelta = new Vector2(200f, 200f);
        var stick = Make("Joystick", root).AddComponent<ProbeJoystick>();
        (stick.background, stick.handle) = (background, Ui<RectTransform>("Handle", background.gameObject));
        root.SetActive(true);
        EngineHost.Frame();
        // The background starts active but is hidden once the joystick has run a frame.
        Assert.False(background.gameObject.activeSelf);

        stick.OnPointerDown(At(500f, 300f));
        Assert.True(background.gameObject.activeSelf);
        // Pressing moves the background to the press point, which becomes the stick's centre.
        Near(new Vector3(500f, 300f, 0f), background.position);
        stick.OnDrag(At(550f, 300f));
        // With a 200-wide background the radius is 100: a 50 px drag gives 50 / 100 = 0.5, and the
        // handle sits at stick × radius = 50.
        Near(new Vector2(0.5f, 0f), stick.Stick);
        Near(new Vector2(50f, 0f), stick.handle.anchoredPosition);
        // A 600 px drag is clamped to unit length, putting the handle on the rim at 100.
        stick.OnDrag(At(500f, 900f));
        Near(new Vector2(0f, 1f), stick.Stick);
        Near(new Vector2(0f, 100f), stick.handle.anchoredPosition);
        stick.OnPointerUp(At(500f, 900f));
        Assert.False(background.gameObject.activeSelf);
        Near(Vector2.zero, stick.Stick);
    }

    [Fact]
    public void SwipingTurnsTheCameraWithPitchHeldWithinEightyDegrees()
    {
        var root = Make("Player", null, false);
        var cam = Make("Camera", root);
        // Camera.main only considers objects tagged MainCamera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<SwipeRotation>();
        var box = Make("Box", root);
        // The box sits five units along +z, the direction an unrotated camera looks, so a ray from
        // the begun touch can reach its collider.
        box.transform.position = new Vector3(0f, 0f, 5f);
        box.AddComponent<BoxCollider>();
        var target = box.AddComponent<TouchTarget>();
        root.SetActive(true);

        EngineHost.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(960f, 540f) });
        EngineHost.Frame();
        Assert.Equal(1, target.touched);
        EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10f, 5f) });
        EngineHost.Frame();
        // The expected angles imply 0.2° per pixel: dx 10 turns yaw by +2, and dy 5 lowers pitch
        // by 1, which reads back as 359.
        Near(new Vector3(359f, 2f, 0f), cam.transform.eulerAngles);
        EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0f, 10000f) });
        EngineHost.Frame();
        // dy 10000 would lower pitch by 2000°, but it stops at -80, which reads back as 280; yaw
        // stays at 2 because dx is 0.
        Near(new Vector3(280f, 2f, 0f), cam.transform.eulerAngles);
    }

    [Fact]
    public void Swiper1TurnsTheCameraByTheDistanceFromWhereTheTouchBegan()
    {
        var root = Make("Player", null, false);
        var cam = Ui<Camera>("Camera", root);
        cam.transform.eulerAngles = new Vector3(10f, 20f, 0f);
        Make("Swiper", root).AddComponent<Swiper1>().cam = cam;
        root.SetActive(true);
        EngineHost.Frame();

        EngineHost.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 100f) });
        EngineHost.Frame();
        EngineHost.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(60f, 80f) });
        EngineHost.Frame();
        // Turning uses the offset from the start point, not a frame delta: (60, 80) − (100, 100) =
        // (−40, −20), and at 0.01° per pixel yaw moves by −0.4 and pitch by +0.2.
        Near(new Vector3(10.2f, 19.6f, 0f), cam.transform.eulerAngles);
        EngineHost.Frame();
        // The touch is left unchanged, so the same offset is applied again on the next frame,
        // doubling both changes.
        Near(new Vector3(10.4f, 19.2f, 0f), cam.transform.eulerAngles);
    }

    [Fact]
    public void WeaponSwitchingCyclesByScrollAndPicksByNumberKey()
    {
        var holder = Make("WeaponHolder", null, false);
        var guns = new[] { Make("Rifle", holder), Make("Pistol", holder), Make("Knife", holder) };
        holder.AddComponent<Weaponswitching>();
        holder.SetActive(true);
        // One character per gun in child order, "1" for active; "100" means only the rifle is
        // shown.
        string Shown() => string.Concat(guns.Select(g => g.activeSelf ? "1" : "0"));
        void Scroll(float amount) { EngineHost.SetAxis("Mouse ScrollWheel", amount); EngineHost.Frame(); EngineHost.SetAxis("Mouse ScrollWheel", 0f); }
        void Press(KeyCode key) { EngineHost.SetKey(key, true); EngineHost.Frame(); EngineHost.SetKey(key, false); }
        EngineHost.Frame();
        Assert.Equal("100", Shown());

        // Positive scroll selects the next child, and going past the knife wraps to the rifle.
        Scroll(1f);
        Assert.Equal("010", Shown());
        Scroll(1f);
        Scroll(1f);
        Assert.Equal("100", Shown());
        // Negative scroll from the rifle wraps back to the knife.
        Scroll(-1f);
        Assert.Equal("001", Shown());
        // Number keys pick by index from Alpha1; Alpha4 has no fourth gun, so the pistol stays
        // selected.
        Press(KeyCode.Alpha2);
        Assert.Equal("010", Shown());
        Press(KeyCode.Alpha4);
        Assert.Equal("010", Shown());
        Press(KeyCode.Alpha1);
        Assert.Equal("100", Shown());
    }

    [Fact]
    public void ArrowKeysSpinTheWheelAndItsMotionAmountIsClamped()
    {
        var wheel = Make("Wheel", null, false);
        var body = wheel.AddComponent<Rigidbody>();
        var controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 50f;
        controller.motionVectorRenderer = wheel.AddComponent<Renderer>();
        wheel.SetActive(true);
        // Reads the controller's motion amount from the _MotionAmount float on the renderer's
        // material.
        float Motion() => controller.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount"));

        EngineHost.SetKey(KeyCode.UpArrow, true);
        EngineHost.Frame();
        Assert.Equal(0.01f, Motion(), 4);
        EngineHost.Run(1f);
        // Holding UpArrow for a second spins the body negatively about x, and the motion amount
        // stops at 0.25, up from 0.01 after one frame.
        Assert.True(body.angularVelocity.x < -25f);
        Assert.Equal(0.25f, Motion());
        EngineHost.SetKey(KeyCode.UpArrow, false);
        EngineHost.SetKey(KeyCode.DownArrow, true);
        EngineHost.Run(2f);
        // Two seconds of DownArrow reverse it to the opposite limit, −0.25.
        Assert.Equal(-0.25f, Motion());
    }
}
