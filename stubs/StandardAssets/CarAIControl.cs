// Stands in for the game's modified Standard Assets car AI: while the car is on, it drives toward its target at the controller's top speed.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarAIControl : MonoBehaviour
	{
		public bool isCarOn;
		[SerializeField] private Transform m_Target;
		private CarController m_CarController;
		private float m_Speed;
		private bool m_Stopping;

		private void Awake()
		{
			m_CarController = GetComponent<CarController>();
		}

		private void Update()
		{
			if (!isCarOn || m_Target == null || m_CarController == null || !m_CarController.enabled) return;
			float top = m_CarController.MaxSpeed;
			// Reaches a new speed within about a second; once stopping it comes to rest and switches off.
			m_Speed = Mathf.MoveTowards(m_Speed, m_Stopping ? 0f : top, Mathf.Max(Mathf.Max(top, m_Speed), 1f) * Time.deltaTime);
			if (m_Stopping && m_Speed <= 0f)
			{
				isCarOn = false;
				return;
			}
			Vector3 to = m_Target.position - transform.position;
			if (to.sqrMagnitude > 0.0001f) transform.rotation = Quaternion.LookRotation(to);
			transform.position = Vector3.MoveTowards(transform.position, m_Target.position, m_Speed * Time.deltaTime);
		}

		public void SetTarget(Transform target)
		{
			m_Target = target;
		}

		public Transform getTarget()
		{
			return m_Target;
		}

		public void slowdownCarandStop()
		{
			m_Stopping = true;
		}
	}
}
