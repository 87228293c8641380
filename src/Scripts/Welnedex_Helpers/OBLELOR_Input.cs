/*
 * Maps game actions to fixed keyboard keys through static queries. The held-state methods use
 * Input.GetKey; the Down methods are true only on the frame a key is pressed, and the Up methods
 * only on the frame it is released. Camera pans on WASD, movement on the arrow keys, jump on
 * Space, Use on Up arrow or E, and push/pull on Left Ctrl or Left Alt.
 */
using UnityEngine;

public  class OBLELOR_Input : MonoBehaviour 
{
    // Camera
	public static bool CameraUp ()
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.W))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool CameraDown () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.S))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool CameraLeft () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.A))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool CameraRight () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.D))
		{
			rv = true;
		}
		return rv;
	}
	
    //Use
	public static bool UseDown()
	{
		bool rv = false;
		// Up arrow also drives UpDown, so one press reports both Use and up on the same frame.
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			rv = true;
		}
		if(Input.GetKeyDown(KeyCode.E))
		{
			rv = true;
		}
		return rv;
	}

    //Push Pull button
	public static bool PushPull() 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.LeftControl))
		{
			rv = true;
		}
		if(Input.GetKey(KeyCode.LeftAlt))
		{
			rv = true;
		}
		return rv;
	}
	
    //left right up down jump and their down stats
	public static bool LeftDown () 
	{
		bool rv = false;
		// Unlike Left, this is true for a single frame per press, which PushBox_scr uses for its
		// one-off nudge.
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool RightDown () 
	{
		bool rv = false;
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool UpDown () 
	{
		bool rv = false;
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool DownDown () 
	{
		bool rv = false;
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool JumpDown () 
	{
		bool rv = false;
		if(Input.GetKeyDown(KeyCode.Space))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool Left () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool Right () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.RightArrow))
		{
			rv = true;
		} 
		return rv;
	}
	
	public static bool Up () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.UpArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool Down () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.DownArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool Jump () 
	{
		bool rv = false;
		if(Input.GetKey(KeyCode.Space))
		{
			rv = true;
		}
		return rv;
	}
    
	public static bool RightUp () 
	{
		bool rv = false;
		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool LeftUp () 
	{
		bool rv = false;
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			rv = true;
		}
		return rv;
	}
	
	public static bool JumpUp () 
	{
		bool rv = false;
		if(Input.GetKeyUp(KeyCode.Space))
		{
			rv = true;
		}
		return rv;
	}
}
