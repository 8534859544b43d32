// Stand-in for the engine's physics (no engine here): colliders as plain convex volumes around
// their transform, rays, sphere overlaps, rigidbodies moved by their velocity, and contact
// messages (OnTriggerEnter/Exit, OnCollisionEnter) sent each frame to both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public abstract class Collider : Component
    {
        bool enabledValue = true;
        public bool enabled { get => enabledValue; set => enabledValue = value; }
        public bool isTrigger;
        public Vector3 center;

        internal Vector3 WorldCenter => transform.position + transform.rotation * center;

        // The nearest point of the volume to p (p itself when inside).
        internal abstract Vector3 ClosestPoint(Vector3 p);

        internal bool Live => !destroyed && enabledValue && gameObject.activeInHierarchy;

        internal Rigidbody AttachedRigidbody()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var body = t.gameObject.GetComponent<Rigidbody>();
                if (body != null) return body;
            }
            return null;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            var rotation = transform.rotation;
            var local = Quaternion.Inverse(rotation) * (p - WorldCenter);
            var half = size * 0.5f;
            local = new Vector3(Mathf.Clamp(local.x, -half.x, half.x), Mathf.Clamp(local.y, -half.y, half.y), Mathf.Clamp(local.z, -half.z, half.z));
            return WorldCenter + rotation * local;
        }
    }

    // A mesh stands in as the box of its bounds (size).
    public class MeshCollider : BoxCollider { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            var offset = p - WorldCenter;
            return offset.magnitude <= radius ? p : WorldCenter + offset.normalized * radius;
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            var axis = transform.rotation * Vector3.up;
            float half = Mathf.Max(0f, height * 0.5f - radius);
            var onAxis = WorldCenter + axis * Mathf.Clamp(Vector3.Dot(p - WorldCenter, axis), -half, half);
            var offset = p - onAxis;
            return offset.magnitude <= radius ? p : onAxis + offset.normalized * radius;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        Vector3 angular;
        float maxAngular = 7f;

        public Vector3 angularVelocity { get => angular; set => angular = value.magnitude > maxAngular ? value.normalized * maxAngular : value; }
        public float maxAngularVelocity { get => maxAngular; set => maxAngular = value; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode) => velocity += Change(force, mode);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
            => AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f);

        // Falls linearly from full force at the centre to 0 at the radius; upwardsModifier lowers
        // the centre for the direction only.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = (transform.position - explosionPosition).magnitude;
            if (explosionRadius > 0f && distance >= explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            var offset = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            AddForce((offset.magnitude > 0f ? offset.normalized : Vector3.up) * explosionForce * falloff, ForceMode.Force);
        }

        /// <summary>
        /// Torque is divided by mass here, whereas Unity turns torque into rotation through the
        /// body's inertia tensor.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) => angularVelocity += transform.rotation * Change(torque, mode);

        Vector3 Change(Vector3 amount, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return amount * (Time.fixedDeltaTime / mass);
                case ForceMode.Acceleration: return amount * Time.fixedDeltaTime;
                case ForceMode.Impulse: return amount / mass;
                default: return amount;
            }
        }

        internal void Step(float dt)
        {
            // Only velocity moves the body here, with no gravity, drag or collision response. In
            // Unity, useGravity is on by default.
            transform.position += velocity * dt;
            if (angular.sqrMagnitude > 0f)
                transform.rotation = Quaternion.AngleAxis(angular.magnitude * dt * Mathf.Rad2Deg, angular.normalized) * transform.rotation;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Rigidbody rigidbody => collider == null ? null : collider.AttachedRigidbody();
        public Transform transform => rigidbody != null ? rigidbody.transform : collider == null ? null : collider.transform;
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class ControllerColliderHit
    {
        internal ControllerColliderHit(Collider hit) { collider = hit; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float best = maxDistance;
            bool hit = false;
            // Every enabled collider counts, whatever its layer. In Unity, the default mask skips
            // the Ignore Raycast layer.
            foreach (var c in Colliders())
                if (Cast(c, origin, direction, best, out float distance))
                {
                    best = distance;
                    hit = true;
                    var point = origin + direction * distance;
                    var back = origin + direction * Mathf.Max(0f, distance - 0.01f);
                    hitInfo = new RaycastHit { collider = c, point = point, distance = distance, normal = (back - c.ClosestPoint(back)).normalized };
                }
            return hit;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (var c in Colliders())
                if ((c.ClosestPoint(position) - position).magnitude <= radius) found.Add(c);
            return found.ToArray();
        }

        static List<Collider> Colliders() => Runtime.Live<Collider>().FindAll(c => c.enabled);

        // Sphere tracing: steps along the ray by the distance to the volume; a ray that starts
        // inside the volume does not hit it.
        static bool Cast(Collider c, Vector3 origin, Vector3 direction, float maxDistance, out float distance)
        {
            distance = 0f;
            if ((c.ClosestPoint(origin) - origin).sqrMagnitude < 1e-10f) return false;
            for (int i = 0; i < 256 && distance <= maxDistance; i++)
            {
                var p = origin + direction * distance;
                float step = (c.ClosestPoint(p) - p).magnitude;
                if (step < 1e-4f) return true;
                distance += step;
            }
            return false;
        }

        // Alternating projections between two convex volumes meet when they overlap.
        static bool Overlap(Collider a, Collider b)
        {
            var p = a.WorldCenter;
            for (int i = 0; i < 32; i++)
            {
                var q = b.ClosestPoint(p);
                var next = a.ClosestPoint(q);
                if ((next - q).sqrMagnitude < 1e-8f) return true;
                if ((next - p).sqrMagnitude < 1e-12f) return false;
                p = next;
            }
            return false;
        }

        internal static void Step(float dt)
        {
            foreach (var c in Runtime.Live<Component>())
            {
                if (c is Rigidbody body) body.Step(dt);
                if (c is AI.NavMeshAgent agent) agent.Step(dt);
            }

            var colliders = Colliders();
            var current = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    current.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    // Pairs get messages without any Rigidbody check. Unity sends trigger and
                    // collision messages only when at least one of the two carries a Rigidbody.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Runtime.SendMessage(a.gameObject, "OnTriggerEnter", b, false);
                        Runtime.SendMessage(b.gameObject, "OnTriggerEnter", a, false);
                    }
                    else
                    {
                        // No OnCollisionStay or OnCollisionExit is ever sent in this stub, where
                        // Unity sends both for rigidbody contacts.
                        Runtime.SendMessage(a.gameObject, "OnCollisionEnter", new Collision(b), false);
                        Runtime.SendMessage(b.gameObject, "OnCollisionEnter", new Collision(a), false);
                    }
                }
            foreach (var (a, b) in contacts)
                if (!current.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    if (a.Live) Runtime.SendMessage(a.gameObject, "OnTriggerExit", b, false);
                    if (b.Live) Runtime.SendMessage(b.gameObject, "OnTriggerExit", a, false);
                }
            contacts.Clear();
            contacts.UnionWith(current);
        }

        internal static void Reset() => contacts.Clear();
    }
}
