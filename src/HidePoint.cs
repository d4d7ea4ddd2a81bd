using UnityEngine;

public class HidePoint : MonoBehaviour {
	 
	public enum Type
	{
		IDLE,
		DUCK,
		CROUCHAIM,
		STANDAIM
	}
	public Type animType;
	public float stayTime = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
