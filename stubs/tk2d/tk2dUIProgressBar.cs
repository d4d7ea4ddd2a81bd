// Stands in for 2D Toolkit's progress bar: a value held between 0 and 1.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
