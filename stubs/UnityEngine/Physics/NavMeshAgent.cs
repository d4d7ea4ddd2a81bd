// Stand-in for UnityEngine.NavMeshAgent: each frame it walks its transform in a straight line on its own level toward
// the destination at its speed, facing the way it goes, until within stoppingDistance.
namespace UnityEngine
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float angularSpeed = 120f;
		public float acceleration = 8f;
		public float stoppingDistance;
		public float baseOffset;

		Vector3 m_Destination;
		Vector3 m_Velocity;
		bool m_HasPath;
		bool m_Stopped;

		public bool hasPath { get { return m_HasPath; } }
		public Vector3 velocity { get { return m_Velocity; } }

		// The destination is taken on the agent's own level (it has no navigation mesh to climb).
		public Vector3 destination
		{
			get { return m_HasPath ? m_Destination : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			m_Destination = new Vector3(target.x, transform.position.y, target.z);
			m_HasPath = true;
			m_Stopped = false;
			return true;
		}

		public void Stop()
		{
			m_Stopped = true;
			m_Velocity = Vector3.zero;
		}

		void Update()
		{
			m_Velocity = Vector3.zero;
			if (!m_HasPath || m_Stopped) return;
			Vector3 pos = transform.position;
			Vector3 to = new Vector3(m_Destination.x - pos.x, 0f, m_Destination.z - pos.z);
			float d = to.magnitude;
			if (d <= stoppingDistance || d < 1E-05f) return;
			Vector3 dir = to / d;
			float step = speed * Time.deltaTime;
			if (step <= 0f) return;
			transform.rotation = Quaternion.LookRotation(dir);
			transform.position = step >= d ? new Vector3(m_Destination.x, pos.y, m_Destination.z) : pos + dir * step;
			m_Velocity = dir * speed;
		}
	}
}
