using UnityEngine;

public class FPSTest : MonoBehaviour {
	
	private float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float fpsRate;
	private float totalTime;
	private float timeleft;
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update () {
		timeleft -= Time.deltaTime;
		// Time.timeScale over deltaTime gives this frame's rate, summed and then averaged over the
		// interval.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if (timeleft <= 0.0f)
		{
			// frames is at least one here, since it was incremented this frame.
			fpsRate = accum/frames;
			GetComponent<UILabel>().text = "FPS = " + fpsRate.ToString("f2");
			
			if(fpsRate < 30){
				// Adds the half-second interval that this check covers.
				totalTime += updateInterval;
			
				if(totalTime > 2){
					checkFPSforEveryPlay();	
				}
			}else{
				totalTime = 0;
			}
			
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		
	}
	
	void checkFPSforEveryPlay(){
	}
}
