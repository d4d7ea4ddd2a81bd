using UnityEngine;

public class Floater : MonoBehaviour
{

    //User inputs
    public float degreesPerSecond = 15.0f;
    public float amplitude = 0.5f;
    public float frequency = 1f;

    // Position Storage Variables
    Vector3 posOffset = new Vector3();
    Vector3 tempPos = new Vector3();

    // Use this for initialization
    void Start()
    {
        // Store the starting position & rotation of the object
        posOffset = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Float up/down with a Sin()
        tempPos = posOffset;
        // The period is 2 / frequency seconds. Frequency 1 gives one full cycle every 2 s, moving
        // ±amplitude around the start height.
        tempPos.y += Mathf.Sin(Time.fixedTime * Mathf.PI * frequency) * amplitude;

        // Sets the position every frame, so any other movement of this object is overwritten.
        transform.position = tempPos;
    }
}
