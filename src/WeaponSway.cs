/*
 * Each frame eases the local rotation toward the mouse drag axis plus fixed default angles,
 * closing speed × deltaTime of the remaining gap; at speed 3 and 60 fps that is 5% per frame.
 */
using UnityEngine;

public class WeaponSway : MonoBehaviour
{

    public MouseLook mouseLook;
    public Vector3 defaultRotations;
    public float speed = 3f;
    private Quaternion rotationSpeed;
    private Vector2 rotationAxis;

    void Start()
    {
        if (mouseLook == null)
        {
            mouseLook = GameObject.FindObjectOfType<MouseLook>();
        }
    }

    void Update()
    {
        rotationAxis = mouseLook.GetDragAxis();
        rotationSpeed = Quaternion.Euler(rotationAxis.x+defaultRotations.x, rotationAxis.y+defaultRotations.y, defaultRotations.z);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, rotationSpeed, speed * Time.deltaTime);
    }
}
