/*
 * Stores a Renderer and a Transform, hidden in the Inspector, for other code.
 */
using UnityEngine;

public class T4MBillBObjSC : MonoBehaviour {

	[HideInInspector]
	public Renderer Render;
	[HideInInspector]
	public Transform Transf;
}
