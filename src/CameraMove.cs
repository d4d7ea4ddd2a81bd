/*
 * Moves the camera with the arrow keys at 10 units per second, scaled by Time.deltaTime so it does
 * not depend on frame rate; left and right slide it along the X/Z diagonal, and up and down change
 * its height.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Start caches the position, and only these copies are integrated, so the next key press
    /// overwrites any move another script made to the transform.
    /// </summary>
    float posX;
    float posZ;
    float posY;
    int camera_velocity = 10;
    // Use this for initialization
    void Start()
    {
        posX = transform.position.x;
        posY = transform.position.y;
        posZ = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.LeftArrow))
        {
            posX -= camera_velocity * Time.deltaTime;
            posZ+=camera_velocity* Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }
         if(Input.GetKey(KeyCode.RightArrow))
        {
            posX += camera_velocity * Time.deltaTime;
            posZ -= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }
        if(Input.GetKey(KeyCode.UpArrow))
        {
            posY += camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }
         if(Input.GetKey(KeyCode.DownArrow))
        {
            posY -= camera_velocity * Time.deltaTime;
            transform.position = new Vector3(posX, posY, posZ);
        }

    }
}
