using UnityEngine;

public class MovePoint : MonoBehaviour
{

    public Transform Next; //The next point
    public float sizeOfGizmo = 1f;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnDrawGizmos()
    {
        if (Next)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawLine(transform.position, Next.transform.position);
            Gizmos.DrawWireSphere(transform.position, sizeOfGizmo);
        }
    }
}
