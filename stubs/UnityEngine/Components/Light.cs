// Stand-in for UnityEngine.Light: its settings only; nothing is lit.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		float m_Range = 10f;
		float m_Intensity = 1f;
		Color m_Color = Color.white;

		public float range { get { return m_Range; } set { m_Range = value; } }
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}
}
