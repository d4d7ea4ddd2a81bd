/*
 * Drives a NavMeshAgent through the MovePoint children of Path, in hierarchy order. Auto-move cars
 * start once, after Constants.BeginPressed turns true; the others wait for a call to moveCar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveCar : MonoBehaviour {

    public Transform Path; //The path coordinates
    public bool loop_path;
    public bool is_auto_move;

    bool is_auto_move_triggered;

    MovePoint[] _Path;
    NavMeshAgent agent;

    // Use this for initialization
    void Start () {
        agent = GetComponent<NavMeshAgent>();
        _Path = Path.GetComponentsInChildren<MovePoint>();
    }
	
	// Update is called once per frame
	void Update () {
        if(!is_auto_move_triggered && Constants.BeginPressed && is_auto_move)
        {
            moveCar();
            is_auto_move_triggered = true;
        }
	}
    public void moveCar()
    {
        StartCoroutine("CarMoveRoutine");
    }
    IEnumerator CarMoveRoutine()
    {
        float thresholdDistance = 5;
        int index = 0;
            // Every 0.5 s the destination is set again, and the index advances once the car is
            // within 5 units. With loop_path the index wraps to 0, so the route ends only when
            // EnemyScript.StopAllCars is set; the agent is then disabled.
            while (index < _Path.Length && !EnemyScript.StopAllCars)
            {
            if(agent.isActiveAndEnabled)
                    agent.SetDestination(_Path[index].transform.position);
                yield return new WaitForSeconds(0.5f);
                if (Vector3.Distance(transform.position, _Path[index].transform.position) < thresholdDistance)
                {
                    index++;
                    if (loop_path && index == _Path.Length)
                        index = 0;
                }
            }
        agent.enabled = false;
    }
}
