// Stand-in for the EZ Camera Shake library (EZCameraShake.CameraShaker) that Explosion/Scfi1/Scfi1story call.
// It shakes its own transform: each frame the local position is the rest position plus a pseudo-random
// offset within magnitude x fade (fade rises 0->1 over fadeIn, then falls 1->0 over fadeOut). Roughness is
// accepted but unused. When every shake is over the transform is put back at rest.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        /// <summary>The shaker on the camera (the last one to wake).</summary>
        public static CameraShaker Instance { get; private set; }

        private sealed class Shake { public float magnitude, fadeIn, fadeOut, time; }

        private readonly List<Shake> shakes = new List<Shake>();
        private readonly System.Random random = new System.Random(1);
        private Vector3 rest;

        private void Awake() { Instance = this; }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            if (shakes.Count == 0) rest = transform.localPosition;
            shakes.Add(new Shake { magnitude = magnitude, fadeIn = fadeInTime, fadeOut = fadeOutTime });
        }

        private void Update()
        {
            if (shakes.Count == 0) return;
            Vector3 offset = Vector3.zero;
            foreach (Shake s in shakes)
            {
                s.time += Time.deltaTime;
                float fade = s.time < s.fadeIn ? s.time / s.fadeIn
                    : s.fadeOut > 0f ? Mathf.Clamp01(1f - (s.time - s.fadeIn) / s.fadeOut) : 0f;
                offset += RandomInUnitSphere() * (s.magnitude * fade);
            }
            shakes.RemoveAll(s => s.time >= s.fadeIn + s.fadeOut);
            transform.localPosition = shakes.Count == 0 ? rest : rest + offset;
        }

        private Vector3 RandomInUnitSphere()
        {
            Vector3 v = new Vector3((float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f);
            return v.magnitude > 1f ? v.normalized : v;
        }

        internal static void Reset() { Instance = null; }
    }
}
