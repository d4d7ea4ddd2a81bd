/*
 * Counts frames over windows of just over one second of real time and draws the last count on
 * screen, with F1 toggling the label.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {

    int frame = 0;
    double frameStartTime;
    float fps = 0;
    bool bShow = false;
	// Use this for initialization
	void Start () 
    {
        frameStartTime = Time.realtimeSinceStartup;
        bShow = true;
	}
	
	// Update is called once per frame
	void Update () {

        frame += 1;
        
        // Real time is not affected by Time.timeScale, and fps holds the raw frame total of the
        // window that just closed.
        if( Time.realtimeSinceStartup - frameStartTime > 1.0f )
        {

            fps = frame;
            frame = 0;
            frameStartTime = Time.realtimeSinceStartup;
        }

        if (Input.GetKeyDown(KeyCode.F1))
        {
            if ( bShow)
            {
                bShow = false;
            }
            else
            {
                bShow = true;
            }
        }
	}

    void OnGUI()
    {
        if (bShow)
        {
            GUI.Label(new Rect(0, 0, 200, 20), "FPS : " + fps.ToString("f2") );
        }
    }
}
