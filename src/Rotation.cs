using UnityEngine;

public class Rotation : MonoBehaviour
{
	public Vector3 RotationVector;
	public float Speed;
	public bool LocalSpace;

	Space ReferenceFrame;
	// Use this for initialization
	void Start () 
	{
		if (LocalSpace)
		{
			ReferenceFrame = Space.Self;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(RotationVector * Speed * Time.deltaTime, ReferenceFrame);
	}
}
