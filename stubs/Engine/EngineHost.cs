// The host side of the engine stand-in: what the Unity player does around the scripts and has no
// public API for. The start and the tests use it to run frames, reset the engine and play the device.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Runs one frame of the given length in seconds (unscaled).
        public static void Frame(float seconds = 0.02f) => Runtime.Frame(seconds);

        // Runs frames of the given step until the given unscaled seconds have passed.
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float elapsed = 0f; elapsed < seconds - 1e-4f; elapsed += step) Runtime.Frame(step);
        }

        // Destroys everything, clears the prefs, input and stand-in state; time 0; the default scene.
        public static void Reset()
        {
            Runtime.Reset();
            Physics.Reset();
            PlayerPrefs.Reset();
            Time.Reset();
            Input.Reset();
            Random.Reset();
            SceneManager.Reset("", 0);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.quit = false;
            Advertisements.Advertisement.Reset();
            global::AppsFlyer.Reset();
            EZCameraShake.CameraShaker.Reset();
        }

        // The scene the player has open, as Unity would start it.
        public static void OpenScene(string name, int buildIndex) => SceneManager.Reset(name, buildIndex);

        public static bool QuitRequested => Application.quit;

        public static void SetInternetReachability(NetworkReachability reachability) => Application.internetReachability = reachability;

        public static void SetTouches(params Touch[] touches) => Input.touchList = touches;

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        // Holds a key down (or releases it); a press is seen by GetKeyDown for the next frame only.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && Input.held.Add(key)) Input.pressed.Add(key);
            if (!down) Input.held.Remove(key);
        }

        // What a CharacterController sends when it moves into a collider.
        public static void ControllerHit(GameObject controller, Collider hit)
            => Runtime.SendMessage(controller, "OnControllerColliderHit", new ControllerColliderHit(hit), false);
    }
}
