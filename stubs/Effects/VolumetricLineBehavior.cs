// Stands in for the VolumetricLines asset's line component: it holds the line width, nothing is drawn.
using UnityEngine;

namespace VolumetricLines
{
	public class VolumetricLineBehavior : MonoBehaviour
	{
		public float LineWidth = 1f;
	}
}
