/*
 * Crashes a flying object when its pilot dies. The pilot's death event detaches the object from
 * its parent and gives it a Rigidbody with forward force and torque. It also spawns a destroy
 * effect that is parented to the object, so the effect falls with it.
 */
using UnityEngine;

public class FlyingObjectDestruction : MonoBehaviour {
    public GameObject _parent ;
    public GameObject _flyingObject ;
    public GameObject _destroyEffect ;
    public EnemyScript _enemyPilot;
    public float _crashForce = 1000f;
    public float _crashTorque = 1000f;

    // Use this for initialization
    void Start () {
        if (_enemyPilot) {
            // With no pilot assigned, nothing subscribes and the object never crashes.
            _enemyPilot.OnEnemyDead += DestroyOnDeathOfEnemy;
        }
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    void DestroyOnDeathOfEnemy(EnemyScript es) {
        _flyingObject.transform.parent = null;
        _flyingObject.AddComponent<Rigidbody>();
        _flyingObject.GetComponent<Rigidbody>().mass = 100;
        _flyingObject.GetComponent<Rigidbody>().AddTorque(_flyingObject.transform.forward * _crashTorque);
        _flyingObject.GetComponent<Rigidbody>().AddForce(_flyingObject.transform.forward * _crashForce);
        GameObject child = (GameObject)Instantiate(_destroyEffect, _flyingObject.transform.position, _flyingObject.transform.rotation);
        child.transform.parent = _flyingObject.transform;
    }


}
