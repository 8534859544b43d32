// Stand-in for UnityEngine.Camera and UnityEngine.AI.NavMeshAgent (no engine here): a camera
// that casts rays through a 1920x1080 screen, and an agent that walks straight to its destination.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The screen is fixed at 1920x1080 here, whereas Unity's ScreenPointToRay uses the
        /// camera's real pixel size.
        /// </summary>
        const float ScreenWidth = 1920f, ScreenHeight = 1080f;

        public float fieldOfView { get; set; } = 60f;

        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var local = new Vector3((position.x / ScreenWidth * 2f - 1f) * tan * ScreenWidth / ScreenHeight, (position.y / ScreenHeight * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;

        public float speed = 3.5f;
        public bool isStopped { get; set; }
        public Vector3 destination { get => target; set { target = value; hasDestination = true; } }

        public void Stop() => isStopped = true;

        internal void Step(float dt)
        {
            // The agent moves in a straight line, unlike Unity's agent, which follows a path over
            // the baked NavMesh.
            if (enabled && hasDestination && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, target, speed * dt);
        }
    }
}
