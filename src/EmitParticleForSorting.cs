using UnityEngine;

[RequireComponent(typeof(ParticleEmitter))]
public class EmitParticleForSorting : Singleton<EmitParticleForSorting>
{
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit = true;
	}
}
