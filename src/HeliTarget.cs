using UnityEngine;

public class HeliTarget : MonoBehaviour {
    public float stayTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
