using UnityEngine;

/// <summary>
/// Component with no behaviour, since both callbacks are empty.
/// </summary>
public class MainMenuBG : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
