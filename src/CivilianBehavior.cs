using UnityEngine;
using System.Collections;

public class CivilianBehavior : MonoBehaviour
{

    public Transform Path;
    AnimationType[] _BehaviorPath;
    EnemyScript _EnemyScript;
	// Use this for initialization
	void Start () {
        // Path's children with AnimationType, in hierarchy order, form the route; Path must be
        // assigned.
        _BehaviorPath = Path.GetComponentsInChildren<AnimationType>();
        _EnemyScript = GetComponent<EnemyScript>();
        
          
	}
    
	// Update is called once per frame
	void Update () {
	
	}
    IEnumerator StartBehavior()
    {
        int Index = 0;
        yield return null;
    }
}
