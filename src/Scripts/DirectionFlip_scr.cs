/*
 * Reverses a player's horizontal motion on entering this trigger by negating that player's speed
 * and acceleration on the PlayerControl_scr component of GO_SYSTEM.
 */
using UnityEngine;

public class DirectionFlip_scr : MonoBehaviour
{
    GameObject GO_SYSTEM;
	// Use this for initialization
	void Start ()
    {
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnTriggerEnter(Collider myCol)
    {
        // Players are matched by GameObject name, so renaming them would stop the match.
        if (myCol.gameObject.name=="Player1")
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1HSpeed *= -1;
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Acceleration *= -1;
                    
        }
        if (myCol.gameObject.name == "Player2")
        {
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2HSpeed *= -1;
            GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Acceleration *= -1;
        }
    }
}
