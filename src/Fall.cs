/// <summary>
/// Pushes its rigidbody along its local left axis every frame with a force of speed.
/// </summary>
public class Fall : UnityEngine.MonoBehaviour {
    UnityEngine.Rigidbody rb;
    public float speed;

    void Start() {
        rb = GetComponent<UnityEngine.Rigidbody>();
    }

    void Update() {
        rb.AddForce(-transform.right * speed);
    }
}
