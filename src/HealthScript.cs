/*
 * Draws a small health bar at this object's screen position with immediate-mode GUI: a background
 * texture plus a bar whose width scales with the setHealth value, skipped once the game is over.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {
	private const float width = 28;
	private const float height = 4;
	
	public Vector2 positionOffset;
	
	public Texture2D bgTexture;
	
	public Texture2D barTexture;
	
	private float health;

	void Start () {
	}

	void OnGUI () {
		if(Constants.isGameOver){
			return;
		}
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		
		pos.y = Screen.height - pos.y;
		GUI.DrawTexture(new Rect(pos.x + positionOffset.x,pos.y + positionOffset.y,width,2*height),bgTexture,ScaleMode.ScaleAndCrop,true,0f);
		
		GUI.DrawTexture(new Rect(pos.x + positionOffset.x,pos.y + positionOffset.y + height/2,width*health,height),barTexture,ScaleMode.ScaleAndCrop,true,0f);
	}

	public void setHealth (float pHealth) {
		health = (pHealth <= 0) ? 0 : pHealth;
	}
}
