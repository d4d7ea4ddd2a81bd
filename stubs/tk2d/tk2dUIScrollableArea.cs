// Stands in for 2D Toolkit's scrollable area: Value (0..1) slides the content along x over its scrollable length.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	public float ContentLength;
	public float VisibleAreaLength;
	float value;

	public float Value
	{
		get { return value; }
		set
		{
			this.value = Mathf.Clamp01(value);
			if (contentContainer == null) return;
			Vector3 p = contentContainer.transform.localPosition;
			p.x = -this.value * Mathf.Max(0f, ContentLength - VisibleAreaLength);
			contentContainer.transform.localPosition = p;
		}
	}
}
