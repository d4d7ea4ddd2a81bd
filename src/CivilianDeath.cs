using UnityEngine;

public class CivilianDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// A hit from any collider tagged Bomb sets Animator State to 2.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.gameObject.tag == "Bomb")
        {
            this.gameObject.GetComponent<Animator>().SetInteger("State", 2);
        }
    }
}
