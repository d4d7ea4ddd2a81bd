using UnityEngine;
using UnityEngine.UI;

public class ForcePosition : MonoBehaviour {

 
    private Vector3 _position; 
	// Use this for initialization
	void Start () {
        // Saves the starting world position.
        _position = transform.position + Vector3.zero;
    }
	
	// Update is called once per frame
	void Update () {
        // Resets it every frame, overriding any movement.
        transform.position = _position;
    }
    

   
}
