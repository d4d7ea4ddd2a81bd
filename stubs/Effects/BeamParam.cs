// Stands in for the beam-laser effect asset's parameter component (BeamParam): it holds the beam's look, nothing is drawn.
using UnityEngine;

public class BeamParam : MonoBehaviour
{
	public Color BeamColor = Color.white;
	public float Scale = 1f;
	public float AnimationSpd = 0.1f;
	public float MaxLength = 32f;

	public void SetBeamParam(BeamParam other)
	{
		BeamColor = other.BeamColor;
		Scale = other.Scale;
		AnimationSpd = other.AnimationSpd;
		MaxLength = other.MaxLength;
	}
}
