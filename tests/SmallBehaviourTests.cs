/*
 * Exercises small standalone behaviours: particle attractors, continuous movers and one-shot
 * handlers. Each test builds them under a root that starts inactive, activates it, then reads
 * particle buffers, transforms, component flags and the host's quit request after timed runs.
 * Particles copies a system's live particles. Emitter creates an attractor object and emits one
 * particle at the given point.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static GadgetScene;

public class SmallBehaviourTests : EngineTest
{
    /// <summary>
    /// Fills an eight-slot buffer and trims it to the count GetParticles returns, so callers index
    /// only live particles.
    /// </summary>
    static ParticleSystem.Particle[] Particles(Component attractor)
    {
        var buffer = new ParticleSystem.Particle[8];
        System.Array.Resize(ref buffer, attractor.GetComponent<ParticleSystem>().GetParticles(buffer));
        return buffer;
    }

    /// <summary>
    /// The ParticleSystem is found right after T is added, without being added here, so each
    /// attractor type brings its own.
    /// </summary>
    static T Emitter<T>(GameObject root, Vector3 at) where T : Component
    {
        var go = Make(typeof(T).Name, root);
        go.transform.position = at;
        var attractor = go.AddComponent<T>();
        go.GetComponent<ParticleSystem>().Emit(1);
        return attractor;
    }

    [Fact]
    public void ParticleAttractorsPullTheirParticles()
    {
        var root = Make("Fx", null, false);
        var target = Make("Target", root).transform;
        target.position = new Vector3(0f, 10f, 0f);
        var straight = Emitter<particleAttractorMove>(root, Vector3.zero);
        straight.target = target;
        var curved = Emitter<particleAttractorSpherical>(root, new Vector3(10f, 0f, 0f));
        curved.target = target;
        // Two particles in room for three, the second emitted where the first should head.
        var chain = Emitter<particleAttractorSelf>(root, new Vector3(10f, 0f, 0f));
        var chainSystem = chain.GetComponent<ParticleSystem>();
        var main = chainSystem.main;
        main.maxParticles = 3;
        chain.transform.position = new Vector3(0f, 10f, 0f);
        chainSystem.Emit(1);
        root.SetActive(true);

        EngineHost.Frame();
        // After one frame the straight attractor has lifted its particle 0.1 of the 10 units
        // toward the target; three seconds bring it all the way.
        Near(new Vector3(0f, 0.1f, 0f), Particles(straight)[0].position);
        // Slerp by 0.1 of the 90 degrees between them: along the arc, length kept at 10.
        var arc = new Vector3(10f * Mathf.Cos(9f * Mathf.Deg2Rad), 10f * Mathf.Sin(9f * Mathf.Deg2Rad), 0f);
        Near(arc, Particles(curved)[0].position);
        // The self attractor bends its first particle along the same arc toward the second
        // particle, which stays where it was emitted.
        Near(arc, Particles(chain)[0].position);
        Near(new Vector3(0f, 10f, 0f), Particles(chain)[1].position);
        EngineHost.Run(3f);
        Near(target.position, Particles(straight)[0].position);
    }

    [Fact]
    public void MoversTurnAndTravelAtTheirRates()
    {
        var root = Make("Movers", null, false);
        // Rates set below: 90 degrees per second of spin, a projectile speed of 10, a fall speed
        // of 10, and 1 degree per ticker repeat; the idle projectile keeps its default.
        var spinner = Make("Spinner", root).AddComponent<Tellafen.ScreenShooter.Rotator>();
        spinner.Angles = new Vector3(0f, 90f, 0f);
        var shot = Make("Projectile", root).AddComponent<ProjectileMove>();
        shot.Speed = 10f;
        var idle = Make("Idle", root).AddComponent<ProjectileMove>();
        var crate = Make("Crate", root);
        var body = crate.AddComponent<Rigidbody>();
        crate.AddComponent<Fall>().speed = 10f;
        var ticker = Make("Ticker", root).AddComponent<rotation>();
        ticker.yRotation = 1f;
        root.SetActive(true);

        // Frames of 1/60 s: the 0.0167 s repeat of rotation fires once each.
        EngineHost.Run(1f, 1f / 60f);
        // After one second: 90 degrees of spin, 10 units along x, the rigidbody pushed toward -x,
        // and 60 ticks giving 60 degrees.
        Assert.Equal(90f, spinner.transform.eulerAngles.y, 1);
        Near(new Vector3(10f, 0f, 0f), shot.transform.position);
        Near(Vector3.zero, idle.transform.position);
        Assert.True(body.velocity.x < -5f && crate.transform.position.x < 0f);
        Assert.Equal(60f, ticker.transform.localEulerAngles.y, 2);

        // Deactivating and reactivating the root restarts the ticker, and half a second adds 30
        // degrees, reaching 90.
        root.SetActive(false);
        root.SetActive(true);
        EngineHost.Run(0.5f, 1f / 60f);
        Assert.Equal(90f, ticker.transform.localEulerAngles.y, 2);
        // clickOff holds the angle for the next half second; clickOn adds a tick within the very
        // next frame.
        ticker.clickOff();
        EngineHost.Run(0.5f, 1f / 60f);
        Assert.Equal(90f, ticker.transform.localEulerAngles.y, 2);
        ticker.clickOn();
        EngineHost.Frame(1f / 60f);
        Assert.Equal(91f, ticker.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void OneShotHandlersDoTheirSingleJob()
    {
        var root = Make("Level", null, false);
        var bullet = Make("Bullet", root);
        bullet.AddComponent<SphereCollider>().isTrigger = true;
        // Moving at 50 units per second toward the wall 10 units away, the bullet survives the
        // first frame and is gone 0.2 s later.
        bullet.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 50f);
        bullet.AddComponent<BulletBehaviour>();
        var wall = Make("Wall", root);
        wall.transform.position = new Vector3(0f, 0f, 10f);
        wall.AddComponent<BoxCollider>();
        var cam = Ui<Camera>("Cam", root);
        cam.enabled = false;
        var activation = Make("CamActivation", root).AddComponent<MainCameraActivation>();
        (activation.Cam, activation.TimeForCameraActivation) = (cam, 2f);
        var zombie = Make("Zombie", root);
        var voice = zombie.AddComponent<AudioSource>();
        // The clip list is a non-public instance field named audios, so reflection gives it one
        // clip for the volumes message to play.
        typeof(zombiesound).GetField("audios", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(zombie.AddComponent<zombiesound>(), new[] { new AudioClip() });
        var putaway = Ui<AudioSource>("Putaway", root);
        putaway.gameObject.AddComponent<putawaysound>();
        var toggled = Make("Panel", root);
        var toggler = toggled.AddComponent<ActiveStateToggler>();
        root.SetActive(true);

        EngineHost.Frame();
        Assert.True(bullet != null);
        EngineHost.Run(0.2f);
        Assert.True(bullet == null);
        EngineHost.Run(1.7f);
        Assert.False(cam.enabled);
        EngineHost.Run(0.2f);
        Assert.True(cam.enabled);

        zombie.SendMessage("volumes");
        Assert.True(voice.isPlaying);
        putawaysound.ins.soundbydefault();
        Assert.True(putaway.isPlaying);
        toggler.ToggleActive();
        Assert.False(toggled.activeSelf);
        toggler.ToggleActive();
        Assert.True(toggled.activeSelf);
        // Quit is observed through the host's QuitRequested flag.
        Make("Quit", root).AddComponent<ApplicationManager>().Quit();
        Assert.True(EngineHost.QuitRequested);
    }
}
