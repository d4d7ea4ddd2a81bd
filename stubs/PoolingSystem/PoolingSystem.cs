// Stands in for the PoolingSystem pooling asset: objects go back to the pool inactive, effects and sounds play.
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
	public static void DestroyAPS(GameObject obj)
	{
		obj.SetActive(false);
	}

	// Shows the effect and plays its particle system (the amount of particles is not drawn).
	public static void PlayEffect(GameObject particleEffect, int particlesAmount)
	{
		particleEffect.SetActive(true);
		ParticleSystem particles = particleEffect.GetComponent<ParticleSystem>();
		if (particles != null) particles.Play();
	}

	public static void PlaySound(GameObject soundSource)
	{
		soundSource.SetActive(true);
		soundSource.GetComponent<AudioSource>().Play();
	}
}
