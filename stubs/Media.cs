// Stand-in for UnityEngine's audio, animation, particle and rendering types (no engine here): they only keep the
// state the scripts set (what plays, which animator state, particle positions, material floats) so tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float _volume = 1f;
        internal AudioClip lastOneShot;

        public AudioClip clip { get; set; }
        public float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) => this.name == name;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool applyRootMotion { get; set; }

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        // Layer -1 means the first layer; the normalized time is not modelled.
        public void Play(string stateName, int layer, float normalizedTime) { states[layer < 0 ? 0 : layer] = stateName; }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        /// <summary>
        /// The state set by Play reads back here at once; in Unity a state started with Play shows
        /// in GetCurrentAnimatorStateInfo only after the animator's next update.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { name = states.TryGetValue(layerIndex, out string s) ? s : null };
    }

    public class ParticleSystem : Component
    {
        readonly List<Particle> particles = new List<Particle>();
        int _maxParticles = 1000;

        public struct Particle
        {
            public Vector3 position { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public int maxParticles { get => system._maxParticles; set => system._maxParticles = value; }
        }

        public MainModule main => new MainModule(this);
        public bool isPlaying { get; private set; }
        public int particleCount => particles.Count;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public void Emit(int count)
        {
            // Every emitted particle starts at the transform's position and stays until
            // SetParticles replaces the list, because this stub models no lifetime. In Unity, the
            // shape module places new particles, and each one is removed when its lifetime ends.
            for (int i = 0; i < count && particles.Count < _maxParticles; i++)
                particles.Add(new Particle { position = transform.position });
        }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, this.particles.Count);
            this.particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            this.particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++) this.particles.Add(particles[i]);
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public void SetFloat(int nameID, float value) { floats[nameID] = value; }
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out float v) ? v : 0f;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }
    }

    public class Renderer : Component
    {
        Material _material;
        public bool enabled { get; set; } = true;
        public Material material => _material ??= new Material();
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Light : Behaviour { }
}
