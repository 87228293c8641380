/*
 * Moves both players between wanting to be on a ladder and being on it, through flags on the
 * PlayerControl_scr component of GO_SYSTEM. Entering the trigger marks a player as wanting the
 * ladder. Pressing Up or Down while that flag is set puts the player on it, Space takes players
 * off, and leaving the trigger clears both flags. With GlobalEffect set, whichever player
 * qualifies mounts or drops both players together.
 */
using UnityEngine;

public class Ladder_scr : MonoBehaviour {
	
	/// <summary>
	/// When true, ladder state is shared: one player mounting, leaving or jumping off puts the
	/// other player in the same state.
	/// </summary>
	public bool GlobalEffect;
	private GameObject Player1;
	private GameObject Player2;
	private GameObject GO_SYSTEM;
	
	// Use this for initialization
	void Start () {
		Player1 = GameObject.Find("Player1");
		Player2 = GameObject.Find("Player2");
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	
	// Update is called once per frame
	void Update () {
		// Every ladder instance reads the keys each frame, whether or not a player is inside it,
		// and the shared WantsToBeOnLadder flags decide who is affected. A ladder with
		// GlobalEffect set can therefore mount both players when one presses Up at another ladder.
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			if(GlobalEffect)
			{
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
				}
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
				}
			}else{
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
				}
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
				}
			}
		}
		// Down mounts the ladder exactly as Up does; neither key chooses a direction here.
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			if(GlobalEffect)
			{
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
				}
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
				}
			}else{
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = true;
				}
				if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder)
				{
					GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = true;
				}
			}
		}
		
		// Player jumps off ladder
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// Space clears both players' IsOnLadder whether or not GlobalEffect is set, but it
			// leaves WantsToBeOnLadder true, so pressing Up or Down again while still inside
			// remounts.
			if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder)
			{
				GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = false;
				GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = false;
			}
			if(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder)
			{
				GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = false;
				GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = false;
			}	
		}
	}
	
	/// <summary>
	/// Entering only records the wish; no player is on the ladder until an Up or Down press is
	/// handled in Update.
	/// </summary>
	void OnTriggerEnter(Collider myCol)
	{
        if (myCol.gameObject == Player1)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder = true;
        }
        if (myCol.gameObject == Player2)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder = true;
        }
	}
	
	void OnTriggerExit(Collider myCol)
	{
		// Exit clears both flags so a player who walks out is not left on the ladder; with
		// GlobalEffect set, either player leaving drops both.
		if (GlobalEffect)
        {
            if (myCol.gameObject == Player1)
            {
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = false;
            }
            if (myCol.gameObject == Player2)
            {
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = false;
            }
        }
        else{
            if (myCol.gameObject == Player1)
            {
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder = false;
            }
            if (myCol.gameObject == Player2)
            {
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2WantsToBeOnLadder = false;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder = false;
            }
        }
	}
}
