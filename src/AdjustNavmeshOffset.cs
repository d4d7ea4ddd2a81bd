using UnityEngine;

public class AdjustNavmeshOffset : MonoBehaviour {

    /// <summary>
    /// baseOffset values swapped in when the boss sits down and stands up.
    /// </summary>
    public float StandingOffset = 0.05f;
    public float SittingOffset = 0.34f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setSitOffset(NavMeshAgent agent)
    {
        agent.baseOffset = SittingOffset;
    }
    public void setStandOffset(NavMeshAgent agent)
    {
        agent.baseOffset = StandingOffset;
    }
}
