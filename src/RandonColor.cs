using UnityEngine;

public class RandonColor : MonoBehaviour {

    public Material _mat;
	// Use this for initialization
	void Start () {
        // The interval is drawn once between 1 and 3 seconds, not for each change.
        InvokeRepeating("ColorChange", 1f, Random.Range(1f, 3f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ColorChange()
    {
        if (_mat)
        {
            // All channels, alpha included, stay between 0.5 and 1. Every renderer sharing this
            // material changes.
            _mat.color = new Color(Random.Range(0.5f, 1f), Random.Range(0.5f, 1f), Random.Range(0.5f, 1f), Random.Range(0.5f, 1f));
        }
    }
}
