// Stand-in for UnityEngine.Collision: what OnCollisionEnter receives about the other body.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Collision, this one carries no contact points.
	/// </summary>
	public class Collision
	{
		internal Collider m_Collider;
		internal Vector3 m_RelativeVelocity;

		public Collider collider { get { return m_Collider; } }
		public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
		public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
	}
}
