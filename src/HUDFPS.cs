using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

	private GUIStyle TextStyle = new GUIStyle();
	private string format = string.Empty;
    private void Start()
    {
        timeleft = updateInterval;
    }
    private void Update()
    {
        timeleft -= Time.deltaTime;
        // Averages per-frame rates scaled by timeScale. Frames of 0.02 s and 0.04 s give 50 and
        // 25, shown as 37.5. At timeScale 0 it reads 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            // OnGUI shows this text, which stays empty until the first interval ends.
            format = System.String.Format("{0:F2} FPS", fps);
			if (fps < 10) {
				TextStyle.normal.textColor = Color.red;
			} else if (fps < 24) {
				TextStyle.normal.textColor = Color.yellow;
			} else {
				TextStyle.normal.textColor = Color.green;
			}

            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }

    void OnGUI()
    {
        // A 100x20 box, centred horizontally at the top of the screen.
        GUILayout.BeginArea(new Rect(Screen.width / 2 - 50, 0, 100, 20));
		GUILayout.Label(format, TextStyle);
        GUILayout.EndArea();
    }
    
}
