using UnityEngine;

public class RectScript : MonoBehaviour {

    Rect aimRect;
    public float width;
    public float height;
    public GameObject cubePos;
    public Vector3 newPos;
 
	void Start () {
        // Here we intialise our Rect
        // we want the rect to be in the middle of the screen so we do a little bit of math.

        aimRect = new Rect((Screen.width / 2) - (width / 2), (Screen.height / 2) - (height / 2), width, height);
	}
    void OnGUI()
    {

        // first we get the 3d position of our vector3 and convert it to 2d screen space.
        // You then need to correct for the fact that in screen space y is up - in unity GUI it is down - so we minus screenheight.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(cubePos.transform.position);
        screenPos.y = Screen.height - screenPos.y;
 
        // then we check to see if our 2d screenspace vector is in side our rect and then draw
        if (aimRect.Contains(screenPos))
        {
            GUI.Box(aimRect, "Box In Rect");
        }
        else
        {
            GUI.Box(aimRect, "This is a title");
        }
    }
}
