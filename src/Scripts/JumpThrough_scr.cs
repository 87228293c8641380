using UnityEngine;

public class JumpThrough_scr : MonoBehaviour
{
    GameObject Player1;
    GameObject Player2;
    GameObject GO_SYSTEM;
	// Use this for initialization
	void Start ()
    {
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	
	// Update is called once per frame
	void Update ()
    {
        //If certain amount below the platform and jumping upwards ignore collisions, once back on ground they will once again collide
        if (Player1.transform.position.y-0.29 < transform.position.y)
        {
            Physics.IgnoreCollision(collider, Player1.collider, true);
        }
        else
        {
            Physics.IgnoreCollision(collider, Player1.collider, false);
        }
        if (Player2.transform.position.y-0.29 < transform.position.y)
        {
            // IgnoreCollision's flag defaults to true, so this matches the Player1 branch.
            Physics.IgnoreCollision(collider, Player2.collider);
        }
        else
        {
            Physics.IgnoreCollision(collider, Player2.collider, false);
        }

        //These two statements make sure that the players can continue to move from ladders onto tiles with jumpthrough properties
        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder)
        {
            Physics.IgnoreCollision(collider, Player1.collider, true);
        }
        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder)
        {
            Physics.IgnoreCollision(collider, Player2.collider, true);
        }
        if (OBLELOR_Input.Down())
        {

        }
	}
}
