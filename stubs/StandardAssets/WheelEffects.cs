// Stands in for the game's modified Standard Assets wheel effects: holds the bike's steering part.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class WheelEffects : MonoBehaviour
	{
		public Transform BikeSteering;
	}
}
