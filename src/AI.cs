using UnityEngine;

public class AI : MonoBehaviour
{
    public Transform target;
    public NavMeshAgent self;
    // Use this for initialization

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The destination is reset every frame so the agent follows a moving target. The target
        // must be assigned.
        self.destination = target.transform.position;
    }
}
