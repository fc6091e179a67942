using UnityEngine;

public class ShowFPS : MonoBehaviour {
	public float updateInterval = 0.5f;
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	public void Start() {
		// Without a GUIText the component disables itself, so Update never runs.
		if( !guiText) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	public void Update() {
		timeleft -= Time.deltaTime;
		// Each frame's rate is scaled by timeScale, and the shown value is their mean. Frames of
		// 0.01 s and 0.02 s give (100 + 50) / 2 = 75.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ) {
			// display two fractional digits (f2 format)
			guiText.text = ""+(accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
