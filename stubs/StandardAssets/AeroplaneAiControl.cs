// Stands in for the game's modified Standard Assets aeroplane AI: flies toward its target unless StopHeli holds it.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
	public class AeroplaneAiControl : MonoBehaviour
	{
		public bool StopHeli;
		[SerializeField] private Transform m_Target;
		[SerializeField] private float m_Speed = 20f;

		private void Update()
		{
			if (StopHeli || m_Target == null) return;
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
	}
}
