using UnityEngine;

public class SetNightTimeMaterial : MonoBehaviour {


    public Material[] NightMats;
    public Material[] mats;

	// Use this for initialization
	void Start () {
        // The day materials are kept before any swap. This expects an EnvSwitcher in the scene.
        mats = GetComponent<SkinnedMeshRenderer>().materials;
        if (FindObjectOfType<EnvSwitcher>().isNightEnv)
        {
            GetComponent<SkinnedMeshRenderer>().materials = NightMats;
            
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
