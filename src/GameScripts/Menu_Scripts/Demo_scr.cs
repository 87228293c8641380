using UnityEngine;

public class Demo_scr : MonoBehaviour {
    public float delayTime;
	float framecount;
	float count;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Converts delayTime to a frame count at the current frame rate. For example, 2 s at 0.02
		// s per frame is 100 frames. Keys are ignored until count passes it.
		framecount = delayTime/Time.deltaTime;
		if(count > framecount)
		{
			if(Input.anyKeyDown == true)
			{
				Application.OpenURL("www.studio-site.example");
                Application.Quit();
			}
		}
		else
		{
		count ++;
		}
	}
}
