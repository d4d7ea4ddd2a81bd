/*
 * Draws a square minimap through Unity's immediate-mode GUI. Start sizes the radar from the screen
 * width, places its centre and fills five 3x3 solid-colour blip textures. Unless the type is
 * Textured, it also paints a ring background into a new texture, and it then takes the first
 * object carrying radarCenterTag as the reference point. Each OnGUI pass draws the background
 * (skipped for Transparent) and then blips for four tag groups, each placed by its X/Z offset from
 * the reference scaled by radarZoom. Last, it draws the centre dot and an icon rotated by the
 * player camera's yaw.
 */
using UnityEngine;

public class Radar : MonoBehaviour
{
	public enum RadarLocations
	{
		TopLeft,
		TopCenter,
		TopRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		Left,
		Center,
		Right,
		Custom
	}

	public enum RadarTypes
	{
		Textured,
		Round,
		Transparent
	}

	public Radar.RadarLocations radarLocation = Radar.RadarLocations.BottomCenter;

	public Vector2 radarLocationCustom = default(Vector2);

	public Radar.RadarTypes radarType = Radar.RadarTypes.Round;

	public Texture2D radarTexture = null;

	public Color radarBackgroundA = new Color(255f, 255f, 0f);

	public Color radarBackgroundB = new Color(0f, 255f, 255f);

	/// <summary>
	/// This fraction of Screen.width sets both sides of the radar. At 800 px wide, 0.2 gives a
	/// 160x160 square.
	/// </summary>
	public float radarSize = 0.2f;

	/// <summary>
	/// Pixels per world unit for blip offsets. drawBlip also divides the visible range by it, so a
	/// larger value shows less of the world.
	/// </summary>
	public float radarZoom = 0.6f;

	public bool radarCenterActive = true;

	public Texture2D radarCentreTexture = null;

	public Color radarCenterColor = new Color(255f, 255f, 255f);

	public string radarCenterTag = "Player";

	/// <summary>
	/// Read in every OnGUI pass while radarCenterActive is true, so it must be assigned in that
	/// case.
	/// </summary>
	public GameObject PlayerCamera = null;

	public bool radarBlip1Active = true;

	public Color radarBlip1Color = new Color(0f, 0f, 255f);

	public string radarBlip1Tag = "Enemy";

	public bool radarBlip2Active = true;

	public Color radarBlip2Color = new Color(0f, 255f, 0f);

	public string radarBlip2Tag = "Friendly";

	public bool radarBlip3Active = true;

	public Color radarBlip3Color = new Color(255f, 0f, 0f);

	public string radarBlip3Tag = "Helicopter";

	public bool radarBlip4Active = true;

	public Color radarBlip4Color = new Color(255f, 0f, 255f);

	public string radarBlip4Tag = "Tank";

	private GameObject _centerObject = null;

	private int _radarWidth = 0;

	private int _radarHeight = 0;

	/// <summary>
	/// Radar centre in GUI coordinates, where y grows downward from the top of the screen.
	/// </summary>
	private Vector2 _radarCenter = default(Vector2);

	private Texture2D _radarCenterTexture = null;

	private Texture2D _radarBlip1Texture = null;

	private Texture2D _radarBlip2Texture = null;

	private Texture2D _radarBlip3Texture = null;

	private Texture2D _radarBlip4Texture = null;

	private void Start()
	{
		_radarWidth = (int)(Screen.width * radarSize);
		_radarHeight = _radarWidth;
		// setRadarLocation reads the width and height, so it has to run after they are set above.
		setRadarLocation();
		_radarCenterTexture = new Texture2D(3, 3, TextureFormat.RGB24, false);
		_radarBlip1Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
		_radarBlip2Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
		_radarBlip3Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
		_radarBlip4Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
		CreateBlipTexture(_radarCenterTexture, radarCenterColor);
		CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);
		CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);
		CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);
		CreateBlipTexture(_radarBlip4Texture, radarBlip4Color);
		// Textured keeps the assigned radarTexture. Round and Transparent both get a generated
		// ring texture, although Transparent never draws it.
		if (radarType != Radar.RadarTypes.Textured)
		{
			radarTexture = new Texture2D(_radarWidth, _radarHeight, TextureFormat.RGB24, false);
			CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
		}
		GameObject[] centerObjects = GameObject.FindGameObjectsWithTag(radarCenterTag);
		// Throws if no object has radarCenterTag when Start runs. If several do, only the first
		// one returned is used.
		_centerObject = centerObjects[0];
	}

	private void OnGUI()
	{
		if (radarType != Radar.RadarTypes.Transparent)
		{
			Rect radarRect = new Rect(_radarCenter.x - _radarWidth / 2, _radarCenter.y - _radarHeight / 2, _radarWidth, _radarHeight);
			GUI.DrawTexture(radarRect, radarTexture);
		}
		if (radarBlip1Active)
		{
			// Tagged objects are looked up again on every OnGUI call, so spawned or destroyed ones
			// appear or vanish at once.
			GameObject[] blips = GameObject.FindGameObjectsWithTag(radarBlip1Tag);
			foreach (GameObject go in blips)
			{
				drawBlip(go, _radarBlip1Texture);
			}
		}
		if (radarBlip2Active)
		{
			GameObject[] blips = GameObject.FindGameObjectsWithTag(radarBlip2Tag);
			foreach (GameObject go in blips)
			{
				// In groups 2 and 3, only objects named exactly "Helicopter_01(Clone)" are drawn,
				// and others with the tag are skipped.
				if (go.name == "Helicopter_01(Clone)")
				{
					drawBlip(go, _radarBlip2Texture);
				}
			}
		}
		if (radarBlip3Active)
		{
			GameObject[] blips = GameObject.FindGameObjectsWithTag(radarBlip3Tag);
			foreach (GameObject go in blips)
			{
				if (go.name == "Helicopter_01(Clone)")
				{
					drawBlip(go, _radarBlip3Texture);
				}
			}
		}
		if (radarBlip4Active)
		{
			GameObject[] blips = GameObject.FindGameObjectsWithTag(radarBlip4Tag);
			foreach (GameObject go in blips)
			{
				drawBlip(go, _radarBlip4Texture);
			}
		}
		if (radarCenterActive)
		{
			Rect centerBlipRect = new Rect(_radarCenter.x - 1.5f, _radarCenter.y - 1.5f, 3f, 3f);
			// The icon spans x-25 to x+25 and y-65 to y+5 around the centre, so it sits mostly
			// above it.
			Rect centerIconRect = new Rect(_radarCenter.x - 25f, _radarCenter.y - 65f, 50f, 70f);
			GUI.DrawTexture(centerBlipRect, _radarCenterTexture);
			// This rotates everything drawn after it in this pass about the radar centre. It must
			// stay after the blips and the dot, so that only the icon turns by the camera's Y
			// angle.
			GUIUtility.RotateAroundPivot(PlayerCamera.transform.eulerAngles.y, new Vector2(_radarCenter.x, _radarCenter.y));
			GUI.DrawTexture(centerIconRect, radarCentreTexture);
		}
	}

	/// <summary>
	/// Maps a world position onto the radar with screen x = centre.x + (blip.x - ref.x) * zoom and
	/// screen y = centre.y - (blip.z - ref.z) * zoom. World +Z therefore points up on screen, and
	/// the map does not turn with the player.
	/// </summary>
	private void drawBlip(GameObject go, Texture2D blipTexture)
	{
		// Nothing is drawn once the reference object is missing or destroyed, because a Unity
		// object then tests false.
		if (_centerObject)
		{
			Vector3 centerPos = _centerObject.transform.position;
			Vector3 blipPos = go.transform.position;
			float distance = Vector3.Distance(centerPos, blipPos);
			float dx = centerPos.x - blipPos.x;
			float dz = centerPos.z - blipPos.z;
			dx *= radarZoom;
			dz *= radarZoom;
			// The range check uses the full 3D distance, height included, while placement uses
			// only X and Z. With width 160 and zoom 0.6 the limit is 158 * 0.5 / 0.6 ≈ 131.7
			// units, which is about 79 px from the centre.
			if (distance <= (_radarWidth - 2) * 0.5 / radarZoom)
			{
				Rect blipRect = new Rect(_radarCenter.x - dx - 1.5f, _radarCenter.y + dz - 1.5f, 5f, 5f);
				GUI.DrawTexture(blipRect, blipTexture);
			}
		}
	}

	private void CreateBlipTexture(Texture2D tex, Color c)
	{
		Color[] pixels = new Color[9]
		{
			c,
			c,
			c,
			c,
			c,
			c,
			c,
			c,
			c
		};
		// The nine colours fill the 3x3 texture, and Apply uploads the change so GUI drawing uses
		// it.
		tex.SetPixels(pixels, 0);
		tex.Apply();
	}

	private void CreateRoundTexture(Texture2D tex, Color a, Color b)
	{
		Color c = new Color(0f, 0f, 0f);
		// The radius is split into four equal ring widths. Width 160 gives 20, so the circles have
		// radii 80, 60, 40 and 20.
		int ringWidth = _radarWidth / 2 / 4;
		for (int i = 0; i < _radarWidth; i++)
		{
			for (int j = 0; j < _radarWidth; j++)
			{
				tex.SetPixel(i, j, c);
			}
		}
		// The largest circle is drawn first so each smaller one paints over its middle and leaves
		// bands. Ring numbers 4 and 2 get colour a, 3 and 1 get colour b, and the corners outside
		// the biggest circle stay black.
		for (int ring = 4; ring > 0; ring--)
		{
			c = ((ring % 2 != 0) ? b : a);
			DrawFilledCircle(tex, _radarWidth / 2, _radarHeight / 2, ring * ringWidth, c);
		}
		tex.Apply();
	}

	private void DrawFilledCircle(Texture2D tex, int cx, int cy, int r, Color c)
	{
		for (int i = -r; i < r; i++)
		{
			// For column offset i, the half height is floor(sqrt(r² - i²)). With r = 20, i = 0
			// gives 20 rows each way and i = -20 gives none. The ranges are half-open, so the
			// circle covers -r to r-1 and stays inside a texture of size 2r centred at r.
			int halfHeight = (int)Mathf.Sqrt(r * r - i * i);
			for (int j = -halfHeight; j < halfHeight; j++)
			{
				tex.SetPixel(i + cx, j + cy, c);
			}
		}
	}

	private void setRadarLocation()
	{
		// Top placements use half the radar height as y, and bottom placements use Screen.height
		// minus it. At 800x480 with a 160 px radar, BottomCenter gives (400, 400). Custom takes
		// radarLocationCustom unchanged as the centre.
		if (radarLocation == Radar.RadarLocations.TopLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.TopCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.TopRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.Left)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == Radar.RadarLocations.Center)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		}
		else if (radarLocation == Radar.RadarLocations.Right)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == Radar.RadarLocations.BottomLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.BottomCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.BottomRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == Radar.RadarLocations.Custom)
		{
			_radarCenter = radarLocationCustom;
		}
	}
}
