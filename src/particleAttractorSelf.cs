using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour {
	ParticleSystem ps;
	private ParticleSystem.Particle[] m_Particles;
	int numParticlesAlive;
	
	public float speed = 5f;
	
	// Use this for initialization
	void Start () 
	{
		ps = GetComponent<ParticleSystem>();
		if (!GetComponent<Transform>())
			GetComponent<Transform>();
	}

	void Update () {
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);
		float step= speed * Time.deltaTime;

		// The i + 1 bound keeps the neighbour among the live particles; each particle is pulled
		// toward the next one by an unclamped slerp fraction.
		for(int i = 0; i + 1 < numParticlesAlive; i++)
		{
			m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, m_Particles[i + 1].position, step);
		}

		ps.SetParticles(m_Particles, numParticlesAlive);
	}
	
	
	
}
