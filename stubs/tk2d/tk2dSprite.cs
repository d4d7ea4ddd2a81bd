// Stands in for 2D Toolkit's sprite: holds its tint and the sprite it shows.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int spriteId;
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }

	public void SetSprite(int id) { spriteId = id; spriteName = null; }
}
