using UnityEngine;

public class GetColor_BeamLine : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Values come from the root's BeamParam. Without one, the BeamLine keeps its own settings.
		BeamParam bp = transform.root.gameObject.GetComponent<BeamParam>();
		if(bp == null) return;
		BeamLine bl = gameObject.GetComponent<BeamLine>();
		bl.BeamColor = bp.BeamColor;
		// The start size is half the beam scale.
		bl.StartSize = bp.Scale*0.5f;
		bl.AnimationSpd = bp.AnimationSpd;
		bl.MaxLength = bp.MaxLength;
		return;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
