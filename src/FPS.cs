/*
 * Caps the application frame rate at 60 on start.
 */
using UnityEngine;

public class FPS: MonoBehaviour
{
	
	 float lastInterval;
	 int frames = 0;
	public float fps;
	public float updateInterval = 0.5f;
	
    void Start()
    {
        Application.targetFrameRate = 60;
    }
}
