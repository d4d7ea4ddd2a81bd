using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour {


	/// <summary>
	/// Level info for each episode, held as serialized data.
	/// </summary>
	public Sniper3DLevelInfo[] _EpisodeData;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
