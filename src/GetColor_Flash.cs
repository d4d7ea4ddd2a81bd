using UnityEngine;

public class GetColor_Flash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The root object must carry a BeamParam here.
		BeamParam bp = transform.root.gameObject.GetComponent<BeamParam>();

		//スプライトレンダラー
		SpriteRenderer sl = gameObject.GetComponent<SpriteRenderer>();
		sl.color = bp.BeamColor;
		Light lig = gameObject.GetComponent<Light>();
		lig.color = bp.BeamColor;
		// The light's range is multiplied, so the prefab's range is the value for scale 1.
		lig.range *= bp.Scale;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
