// Stand-in for UnityEngine.TextMesh (3D text): the text and its look are kept; the host's screen command prints the text.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		string m_Text = "";
		Color m_Color = Color.white;
		int m_FontSize;

		public string text { get { return m_Text; } set { m_Text = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
	}
}
