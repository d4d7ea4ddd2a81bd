/*
 * Extension methods let a GameObject call PoolingSystem's destroy, effect and sound methods
 * directly, passing itself as the first argument.
 */
using UnityEngine;
	public static class PoolingSystemExtensions{
	    public static void DestroyAPS(this GameObject myobject){
	        PoolingSystem.DestroyAPS(myobject);
	    }
	    public static void PlayEffect(this GameObject particleEffect,int particlesAmount){
	        PoolingSystem.PlayEffect(particleEffect,particlesAmount);
	    }
	    public static void PlaySound(this GameObject soundSource){
	        PoolingSystem.PlaySound(soundSource);
	    }
	}
