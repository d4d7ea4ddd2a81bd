using UnityEngine;

public class PunchEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.CompareTag("EnemyHands"))
        {
            // An EnemyScript on a parent takes 1 damage along this object's forward direction.
            GetComponentInParent<EnemyScript>().setDamage(1f, transform.forward, false);

        }
    }
}
