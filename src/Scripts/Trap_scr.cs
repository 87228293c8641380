/*
 * Freezes players caught in a trap while stasis, toggled by the Use key, is on. Trigger callbacks
 * mark which players are inside. Each Use press flips StunActive; switching it on snapshots both
 * players' positions, and both switches recolor the sibling Particles system. While stasis is
 * active, Update snaps every flagged player back to the snapshot each frame.
 */
using UnityEngine;

public class Trap_scr : MonoBehaviour 
{		
	public float Runtime = 0;

    //Variables
	private GameObject Player1;
	private GameObject Player2;
	
	public bool Player1Colliding;
	public bool Player2Colliding;
	
	public bool StunActive;

    //Useless
    private float FrameTime;
	private float FrameCounter;
	
	private Vector3 Player1Pos;
	private Vector3 Player2Pos;
	
	private Color ParticleColor;
	// Use this for initialization
	void Start () 
	{
		Player1 = GameObject.Find ("Player1");
		Player2 = GameObject.Find ("Player2");
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(OBLELOR_Input.UseDown())
		{
			if(StunActive == false)
			{
				StunActive = true;
				// Both positions are captured when stasis starts, replacing any saved on entry,
				// whether or not a player is inside.
				Player1Pos = Player1.transform.position;
				Player2Pos = Player2.transform.position;
				ParticleColor = new Color(255,0,0,1);
                //Set particle color to reflect stasis
                transform.parent.Find("Particles").GetComponent<ParticleSystem>().startColor = ParticleColor;
			}
			else
			{
                //Toggle On/Off
                StunActive = false;
				ParticleColor = new Color(0,255,0,1);
				transform.parent.Find("Particles").GetComponent<ParticleSystem>().startColor = ParticleColor;
			}
		}
		
		// Resetting position every frame holds a flagged player in place until stasis is toggled
		// off.
		if(StunActive == true)
		{
			if (Player1Colliding == true)
			{
                //reset the players position
				Player1.transform.position = Player1Pos;         
            }
			
			if (Player2Colliding== true) 
			{
                //reset the players position
                Player2.transform.position = Player2Pos; 
			}	
		}
	}
	
	 void OnTriggerEnter(Collider Col)
	{
		// A player entering during stasis is not flagged, so it is not frozen.
		if(Col.gameObject.name == "Player1" && StunActive == false)
		{			
			Player1Colliding = true;
			Player1Pos = Player1.transform.position;
		}
		
		if(Col.gameObject.name == "Player2" && StunActive == false)
		{				
			Player2Colliding = true;
			Player2Pos = Player2.transform.position;
        }
	}

	void OnTriggerExit(Collider Col)
	{
		if(Col.gameObject.name == "Player1")
		{				
			Player1Colliding = false;
        }
		
		if(Col.gameObject.name == "Player2")
		{				
			Player2Colliding = false;
        }	
	}
}
