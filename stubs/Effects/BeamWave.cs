// Stands in for the beam-laser effect asset's muzzle wave (BeamWave): it holds its colour, nothing is drawn.
using UnityEngine;

public class BeamWave : MonoBehaviour
{
	public Color col = Color.white;
}
