using UnityEngine;

public class GetColor_Particle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ParticleSystem ps = gameObject.GetComponent<ParticleSystem>();
		// The root must carry a BeamParam. The prefab's start size is multiplied by its scale.
		ps.startColor = transform.root.gameObject.GetComponent<BeamParam>().BeamColor;
		ps.startSize *= transform.root.gameObject.GetComponent<BeamParam>().Scale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
