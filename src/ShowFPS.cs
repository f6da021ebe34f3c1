using UnityEngine;

public class ShowFPS : MonoBehaviour {
	public float f_Fps;
	public float updateInterval = 0.5f;
	float lastInterval;
	int frames;

	// Frames are counted over real time, so slow motion does not lower the reading.
	void Update () {
		frames++;
		if (Time.realtimeSinceStartup > lastInterval + updateInterval) {
			f_Fps = frames / (Time.realtimeSinceStartup - lastInterval);
			frames = 0;
			lastInterval = Time.realtimeSinceStartup;
		}
	}
}
