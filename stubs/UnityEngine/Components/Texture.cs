// Stand-in for UnityEngine.Texture, Texture2D, TextureFormat and Sprite: pixels are kept in memory; nothing is drawn.
namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB32 = 5,
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	public class Texture2D : Texture
	{
		int m_Width;
		int m_Height;
		TextureFormat m_Format;
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			name = "";
			m_Width = width;
			m_Height = height;
			m_Format = format;
			m_Pixels = new Color[width * height];
		}

		public override int width { get { return m_Width; } }
		public override int height { get { return m_Height; } }
		public TextureFormat format { get { return m_Format; } }

		// Pixels are stored row by row from the bottom-left; coordinates outside the texture wrap around (repeat).
		int Index(int x, int y)
		{
			x %= m_Width;
			y %= m_Height;
			if (x < 0) x += m_Width;
			if (y < 0) y += m_Height;
			return y * m_Width + x;
		}

		public void SetPixel(int x, int y, Color color) { m_Pixels[Index(x, y)] = color; }
		public Color GetPixel(int x, int y) { return m_Pixels[Index(x, y)]; }

		public void SetPixels(Color[] colors) { SetPixels(colors, 0); }
		public void SetPixels(Color[] colors, int miplevel)
		{
			if (colors.Length != m_Pixels.Length)
			{
				Debug.LogError("SetPixels called with invalid number of pixels in the array");
				return;
			}
			colors.CopyTo(m_Pixels, 0);
		}

		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

		// Uploads the pixels to the graphics card in Unity; here they are already where they are read.
		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
	}
}
