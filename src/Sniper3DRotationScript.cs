using UnityEngine;

public class Sniper3DRotationScript : MonoBehaviour
{

    public float Speed = 1000;
    public Vector3 axis=new Vector3(0,0,-1);
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Rotate(axis, Speed * Time.deltaTime);
    }
}
