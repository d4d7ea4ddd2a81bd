// Stand-in for UnityEngine.UI Graphic, Text and Image: what they would show is kept; the host's screen command prints Text.text.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public class Text : Graphic
	{
		string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value; } }
	}

	public class Image : Graphic
	{
		Sprite m_Sprite;
		float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		// The part of the image shown, from 0 to 1; an image whose fill is set is a bar.
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); isBar = true; } }
		public bool isBar { get; private set; }
	}
}
