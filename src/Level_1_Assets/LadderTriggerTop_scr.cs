/*
 * Trigger volume that tells the PlayerControl_scr component on GO_SYSTEM whether each player is
 * inside it, setting that player's AtTopLadder flag on entry and clearing it on exit.
 */
using UnityEngine;

public class LadderTriggerTop_scr : MonoBehaviour {
	
	private GameObject GO_SYSTEM;
	private GameObject Player1;
    private GameObject Player2;

	// Use this for initialization
	void Start () {
		// The lookups run once, in Start, so a player object created or renamed later never
		// matches the comparisons below.
		GO_SYSTEM = GameObject.Find ("GO_SYSTEM");
		Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
	}
	
	void OnTriggerEnter (Collider myCol)
    {
        if (myCol.gameObject == Player1)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AtTopLadder = true;
        }

        if (myCol.gameObject == Player2)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AtTopLadder = true;
        }
    }

    void OnTriggerExit (Collider myCol)
    {
        if (myCol.gameObject == Player1)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AtTopLadder = false;
        }

        if (myCol.gameObject == Player2)
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AtTopLadder = false;
        }
    }
}
