/*
 * Spins the object about its Z axis at speed degrees per second.
 */
using UnityEngine;

public class UIRotate : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        transform.Rotate(0f, 0f, speed*Time.deltaTime);
    }
}
