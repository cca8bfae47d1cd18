using UnityEngine;

[RequireComponent(typeof(ParticleEmitter))]
public class EmitShineParticleForGrocery : Singleton<EmitShineParticleForGrocery>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit = true;
	}
}
