using UnityEngine;

public class DontDestroy : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Keeps this object alive when later scenes load.
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
