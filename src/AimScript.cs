/*
 * Rotates the object while the left mouse button is held. The flag set on press and cleared on
 * release gates the drag, and each frame's change in cursor position is added straight onto the
 * Euler angles.
 */
using UnityEngine;

public class AimScript : MonoBehaviour {
    public float moveSpeed;
    bool isMouseDown;
    Vector3 curPos, prevPos, differenceVect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = true;
            curPos = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
        }

        if (isMouseDown)
        {
            prevPos = curPos;

            curPos = Input.mousePosition;

            // Horizontal cursor motion feeds the x angle and vertical motion the y angle. A
            // 5-pixel move to the right adds -5 degrees to x.
            differenceVect = prevPos - curPos;

            Vector3 tmpRotationAngle = transform.eulerAngles;
            transform.eulerAngles = new Vector3(tmpRotationAngle.x+ differenceVect.x, tmpRotationAngle.y+ differenceVect.y, 0);
        }
	}
}
