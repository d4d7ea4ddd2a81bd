// Stand-in for UnityEngine.Mesh and MeshFilter: the mesh data is kept; nothing is drawn.
namespace UnityEngine
{
	/// <summary>
	/// Vertex, UV and triangle arrays are copied on every get and set.
	/// </summary>
	public class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Vector2[] m_Uv = new Vector2[0];
		int[] m_Triangles = new int[0];

		public Mesh()
		{
			name = "";
		}

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = (Vector2[])value.Clone(); } }
		public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])value.Clone(); } }

		// The box around the vertices.
		public Bounds bounds
		{
			get
			{
				if (m_Vertices.Length == 0)
					return new Bounds(Vector3.zero, Vector3.zero);
				Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
				foreach (Vector3 v in m_Vertices)
					b.Encapsulate(v);
				return b;
			}
		}

		internal void CopyFrom(Mesh source)
		{
			if (source == null)
				return;
			m_Vertices = (Vector3[])source.m_Vertices.Clone();
			m_Uv = (Vector2[])source.m_Uv.Clone();
			m_Triangles = (int[])source.m_Triangles.Clone();
		}
	}

	public class MeshFilter : Component
	{
		Mesh m_Mesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		/// <summary>
		/// Unlike Unity, which gives this renderer its own copy of the shared mesh on the first
		/// read of mesh, this returns the very object held as sharedMesh.
		/// </summary>
		public Mesh mesh { get { return m_Mesh; } set { m_Mesh = value; } }
	}
}
