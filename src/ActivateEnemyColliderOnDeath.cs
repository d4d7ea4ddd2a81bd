/*
 * Turns on a body and a head collider when the referenced enemy raises its death event, so both
 * stay inactive until that enemy dies.
 */
using UnityEngine;

public class ActivateEnemyColliderOnDeath : MonoBehaviour {
    [Tooltip("On death of that enemy, We will activate the Colliders")]
    public EnemyScript _enemyAlley;

    [Tooltip("Body Collider to Activate")]
    public Collider _bodyCollider;

    [Tooltip("Head Collider to Activate")]
    public Collider _headCollider;
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means re-enabling the component does not
        // attach the handler twice.
        _enemyAlley.OnEnemyDead += OnDeathOfEnemy;
    }

    void OnDisable()
    {
        _enemyAlley.OnEnemyDead -= OnDeathOfEnemy;
    }

	 void Update () {
	
	}

    
    public void OnDeathOfEnemy(EnemyScript es)
    {
        // Either collider may be left unassigned; the Unity object check skips it.
        if (_bodyCollider)
        {
            _bodyCollider.enabled = true;
        }
        if (_headCollider)
        {
            _headCollider.enabled = true;
        }
    }
}
