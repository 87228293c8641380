/*
 * Pulses a sprite's brightness between LowerRange and UpperRange: each frame the color goes to
 * HSV, value steps by Speed, the step flips at the bounds, and the color is written back with
 * alpha 1.
 */
using UnityEngine;

public class SmoothFade_scr : MonoBehaviour 
{
	private HSVColor HSV;
	public float Speed = .01f;
	private float delta;
	
	public float UpperRange = 1;
	public float LowerRange = .3f;
	// Use this for initialization
	void Start () 
	{
		delta = Speed;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		HSVColor.ColorToHSV(GetComponent<SpriteRenderer>().color,out HSV.h,out HSV.s,out HSV.v);
		
		if(HSV.v>UpperRange)
			delta = -delta;
		
		if(HSV.v<LowerRange)
			delta = -delta;
		
		// E.g. Speed .01 and v 1.005: delta flips to -.01, so v becomes 0.995.
		HSV.v = HSV.v + delta;
		
		GetComponent<SpriteRenderer>().color = HSVColor.ColorFromHSV(HSV.h,HSV.s,HSV.v,1);

	}
}
