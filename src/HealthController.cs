/*
 * Tracks health starting at 100; DamageHealth subtracts each hit and, at zero or below, plays the
 * death state and disables the SphereCollider.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
    float Health = 100;
    Animator anim;
	// Use this for initialization
	void Start () {
        anim = this.GetComponentInChildren<Animator>();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void DamageHealth(float damage)
    {
        Health -= damage;
        Debug.Log(Health);
        if (Health <= 0)
        {
            anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATH);
            this.GetComponent<SphereCollider>().enabled = false;
        }
    }
}
