/*
 * Fades the tk2d sprite in by raising alpha by the frame time, so the fade takes about one second.
 */
using UnityEngine;

public class FadeInSprite : MonoBehaviour
{
	private float alpha;

	private tk2dSprite sprite;

	private void Start()
	{
		sprite = GetComponent<tk2dSprite>();
	}

	private void Update()
	{
		// Updates stop once alpha passes 1; at exactly 1 the sprite still takes one more step.
		if (!(alpha > 1f))
		{
			alpha += Time.deltaTime;
			Color color = sprite.color;
			color.a = alpha;
			sprite.color = color;
		}
	}
}
