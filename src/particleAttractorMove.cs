/*
 * Each frame pulls every live particle of this object's system in a straight line toward target,
 * at speed units per second.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorMove : MonoBehaviour {
	ParticleSystem ps;
	private ParticleSystem.Particle[] m_Particles;
	public Transform target;
	int numParticlesAlive;
	
	
	public float speed = 5f;
	
	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem>();
		if (!GetComponent<Transform>())
			GetComponent<Transform>();
	}

	
	void Update () {
		// The buffer is sized to maxParticles so GetParticles can copy every live particle; it
		// returns how many it copied.
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);
		// With speed 5 at 0.02 s per frame, the step is 0.1 units; MoveTowards never overshoots
		// target.
		float step = speed * Time.deltaTime;

		for(int i = 0; i < numParticlesAlive; i++)
		{
			m_Particles[i].position =  Vector3.MoveTowards(m_Particles[i].position, target.position, step);
		}

		// Only the first numParticlesAlive entries are written back.
		ps.SetParticles(m_Particles, numParticlesAlive);
	}
	
}
