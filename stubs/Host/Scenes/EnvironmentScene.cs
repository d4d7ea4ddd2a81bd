// Stands in for the environment art scene, loaded additively by GamePlayEnvirontmentLoader: a blank placeholder for its art.
using UnityEngine;

public static partial class Scenes
{
	[Scene("Dragon_simulator_New_Day")]
	static void Environment()
	{
		Kit.Obj("Environment");
	}
}
