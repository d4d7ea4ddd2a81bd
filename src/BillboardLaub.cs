/*
 * Turns the object toward the main camera around its vertical axis only, so it faces the viewer
 * without tilting.
 */
using UnityEngine;

public class BillboardLaub : MonoBehaviour {
  private Transform mainCamTransform;        
  private Transform cachedTransform;    

	// Use this for initialization
	void Start () {
    
        mainCamTransform = Camera.main.transform;
        cachedTransform = transform;

	}
	
	// Update is called once per frame
	void Update () {

    Vector3 forward = mainCamTransform.position - cachedTransform.position;
    // Example: object at y 0 and camera at (5,10,5) give the LookAt target (5,0,5), level with the
    // object.
    forward.x = forward.z = 0.0f;                                           
    cachedTransform.LookAt(mainCamTransform.position - forward);
	
	}
}
