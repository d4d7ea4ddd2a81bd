using UnityEngine;

public class RotateSprite : MonoBehaviour
{

	float speed=90f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward,speed*Time.deltaTime,Space.Self);
	}
}
