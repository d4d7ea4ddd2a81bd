using UnityEngine;

public class CameraLook : MonoBehaviour {
    private Camera cam;
	// Use this for initialization
	void Start () {
        cam = Camera.main;	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns this object to face the main camera every frame.
        transform.LookAt(cam.transform);
	}
}
