using UnityEngine;
using System.Collections;

public class EmptyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public GameObject objectToEnable;

    /// <summary>
    /// Returning IEnumerator lets Unity run this as a coroutine, so the object is enabled three
    /// seconds after entry.
    /// </summary>
    IEnumerator OnTriggerEnter()
    {
        yield return new WaitForSeconds(3.0f);
        objectToEnable.SetActive(true);
    }
}
