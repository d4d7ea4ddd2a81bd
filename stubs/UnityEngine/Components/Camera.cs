// Stand-in for UnityEngine.Camera: view settings and perspective projection math; nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_NearClipPlane = 0.3f;
		float m_FarClipPlane = 1000f;
		float m_Depth;
		float[] m_LayerCullDistances = new float[32];
		bool m_LayerCullSpherical;

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
		public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
		public float depth { get { return m_Depth; } set { m_Depth = value; } }
		public float[] layerCullDistances { get { return (float[])m_LayerCullDistances.Clone(); } set { m_LayerCullDistances = (float[])value.Clone(); } }
		public bool layerCullSpherical { get { return m_LayerCullSpherical; } set { m_LayerCullSpherical = value; } }
		float Aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

		// The enabled camera tagged "MainCamera" on an active object, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (!c.isActiveAndEnabled)
						continue;
					if (c.CompareTag("MainCamera"))
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		// Half-height of the view at distance 1 along the camera's forward axis.
		float TanHalfFov { get { return Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// Screen pixels from the bottom-left corner; z is the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewport(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		Vector3 WorldToViewport(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = local.z;
			float d = Mathf.Abs(z) < 1e-6f ? 1e-6f : z;
			float h = TanHalfFov;
			float x = local.x / (d * h * Aspect);
			float y = local.y / (d * h);
			return new Vector3((x + 1f) * 0.5f, (y + 1f) * 0.5f, z);
		}

		// A world point at distance z in front of the camera for a viewport point (0..1 across the view).
		Vector3 ViewportToWorld(Vector3 position)
		{
			float h = TanHalfFov;
			Vector3 local = new Vector3((position.x * 2f - 1f) * h * Aspect * position.z, (position.y * 2f - 1f) * h * position.z, position.z);
			return transform.position + transform.rotation * local;
		}

		// A ray from the near clip plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 vp = new Vector3(position.x / Screen.width, position.y / Screen.height, m_NearClipPlane);
			Vector3 origin = ViewportToWorld(vp);
			return new Ray(origin, origin - transform.position);
		}
	}
}
