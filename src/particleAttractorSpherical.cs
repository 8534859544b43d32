/*
 * Each frame moves every live particle toward target along a curved path, using unclamped
 * spherical interpolation of the position vectors.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour {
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
	
	void Update () 
	{
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);
		// The step is used as a fraction, not a distance: speed 5 at 0.02 s gives 0.1, a tenth of
		// the remaining arc; a value above 1 overshoots.
		float step = speed * Time.deltaTime;

		for(int i = 0; i < numParticlesAlive; i++)
		{
			// Slerp treats both positions as directions from the world origin and interpolates
			// their angle and length.
			m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, target.position, step);
		}

		ps.SetParticles(m_Particles, numParticlesAlive);
	}
	
	
	
}
