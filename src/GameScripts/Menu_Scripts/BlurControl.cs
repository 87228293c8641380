using UnityEngine;

// This bare-bones script modifies the shader's blurSizeXY value
// based on which of the two navigation keys is pressed
public class BlurControl : MonoBehaviour {
	/// <summary>
	/// Kept between 0 and 20. Holding Up adds one per second held, so going from 0 to 20 takes 20
	/// seconds.
	/// </summary>
	private float value;
		
	// Initialization
	void Start () {
		// set the blur value to zero
		value = 0.0F;
		
		transform.renderer.material.SetFloat("_blurSizeXY", value);		
	}
	
	/// <summary>
	/// Up is tested first, so while both buttons are held only Up has any effect.
	/// </summary>
	void Update() {
		// Is the up arrow pressed?
		if( Input.GetButton("Up")) {
			// If so, add the frame's delta time to the blur value
			value += Time.deltaTime;
			
			// If the value is greater than 20, set it back to 20
			if(value > 20f)
				value = 20F;
			
			// Update shader with new blur size
			transform.renderer.material.SetFloat("_blurSizeXY", value);
			
		}
		// Is the down arrow pressed?
		else if ( Input.GetButton("Down") ) {
			// If so, subtract the frame's delta time from the blur value
			value = (value - Time.deltaTime) % 20f;
			
			// If the value is less than 0, set it back to 0
			if(value < 0.0f)
				value = 0.0f;
			
			// Update shader with new blur size
			transform.renderer.material.SetFloat("_blurSizeXY", value);
		}	
	}
	
	// Display the current value of blurSizeXY
	void OnGUI() {
		GUI.TextArea( new Rect(10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\nCurrent value: " + value );
	}
}
