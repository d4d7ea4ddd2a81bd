/*
 * Watches the EnemyScript on this object. The first time its health is zero or below after
 * BeginPressed is set, it deactivates the game object of every BlinkingLight under the bomb, which
 * also stops their blink coroutines.
 */
using UnityEngine;

public class DisableBombIfPersonDead : MonoBehaviour {

    EnemyScript es;

    public GameObject bomb;
    BlinkingLight[] bombLights;

    bool executedonce = false;
    // Use this for initialization
    void Start()
    {
        es = GetComponent<EnemyScript>();
        bombLights = bomb.GetComponentsInChildren<BlinkingLight>();
    }

    // Update is called once per frame
    void Update()
    {

        if (!Constants.BeginPressed)
            return;

        if(es.currentHealth<=0 && !executedonce)
        {
            executedonce = true;
            bombLights = bomb.GetComponentsInChildren<BlinkingLight>();

            foreach (BlinkingLight light in bombLights)
            {
                light.gameObject.SetActive(false);    
            }
            
        }
    }
}
