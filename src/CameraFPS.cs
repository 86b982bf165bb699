/*
 * Counts frames and, each time the delta accumulated from UpdateRealTimeDelta passes one second,
 * shows that count as the FPS label in the screen's bottom-left corner.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraFPS : IgnoreTimeScale
{
    private float timer;
    private int fps;
    private int count;

	// Use this for initialization
	void Awake () 
    {
        timer = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
        count++;
        timer += UpdateRealTimeDelta();

        if (timer > 1)
        {
            timer = 0;
            fps = count;
            count = 0;
        }
	}

    void OnGUI()
    {
        GUI.Label(new Rect(10, Screen.height - 30, 150, 30), fps + " FPS");
    }
}
