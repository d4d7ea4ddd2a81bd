// Stands in for the beam-laser effect asset's beam line (BeamLine): it holds the line's state, nothing is drawn.
using UnityEngine;

public class BeamLine : MonoBehaviour
{
	public Color BeamColor = Color.white;
	public float StartSize = 0.5f;
	public float AnimationSpd = 0.1f;
	public float MaxLength = 32f;
	public Transform targetTrans;
}
