using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour {

	/// <summary>
	/// Everything in the scene is rebuilt; only DontDestroyOnLoad objects persist.
	/// </summary>
	void Reload()
	{
		// Here we just reload the current level from scratch
		Application.LoadLevel(Application.loadedLevel);
	}
}
