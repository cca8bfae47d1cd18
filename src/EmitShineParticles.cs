using UnityEngine;

[RequireComponent(typeof(ParticleEmitter))]
public class EmitShineParticles : Singleton<EmitShineParticles>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit = true;
	}
}
