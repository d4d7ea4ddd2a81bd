using UnityEngine;

public class FollowCameraPosition : MonoBehaviour {

	public Transform Model;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.position = new Vector3 (Model.position.x, transform.position.y, Model.position.z);
	}
}
