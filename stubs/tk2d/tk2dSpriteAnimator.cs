// Stands in for 2D Toolkit's sprite animator: holds the clip it was asked to play.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string clipName;
	public bool playing;

	public void Play() { playing = true; }

	public void Play(string name) { clipName = name; playing = true; }
}
