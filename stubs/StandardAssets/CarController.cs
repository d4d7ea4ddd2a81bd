// Stands in for the game's modified Standard Assets car controller: holds the top speed its AI driver keeps to.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		[SerializeField] private float m_Topspeed = 20f;

		public float MaxSpeed
		{
			get { return m_Topspeed; }
			set { m_Topspeed = value; }
		}
	}
}
