using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update are both empty.
/// </summary>
public class DummyHead : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
