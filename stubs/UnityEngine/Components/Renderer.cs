// Stand-in for UnityEngine.Renderer and its kinds (mesh, skinned mesh, sprite, line): whether shown and which materials; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[0];
		// The materials this renderer copied for itself (Unity copies them on the first read of material(s)); a clone starts with none.
		HashSet<Material> m_Own = new HashSet<Material>();

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { Material[] m = m_Materials.Length > 0 ? (Material[])m_Materials.Clone() : new Material[1]; m[0] = value; m_Materials = m; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}

		public Material material
		{
			get { Instance(); return m_Materials[0]; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get { if (m_Materials.Length > 0) Instance(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}

		// This renderer's own copies of its materials, so a change to them touches no other renderer.
		void Instance()
		{
			Material[] own = m_Materials.Length > 0 ? (Material[])m_Materials.Clone() : new Material[1];
			for (int i = 0; i < own.Length; i++)
			{
				if (own[i] != null && m_Own.Contains(own[i]))
					continue;
				own[i] = own[i] != null ? new Material(own[i]) : new Material();
				m_Own.Add(own[i]);
			}
			m_Materials = own;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		Mesh m_SharedMesh;

		public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }

		// Copies the current pose into the mesh; with no bone animation the pose is the shared mesh.
		public void BakeMesh(Mesh mesh)
		{
			mesh.CopyFrom(m_SharedMesh);
		}
	}

	public class SpriteRenderer : Renderer
	{
		Color m_Color = Color.white;
		Sprite m_Sprite;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];

		public int positionCount { get { return m_Positions.Length; } set { System.Array.Resize(ref m_Positions, value); } }
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}
}
