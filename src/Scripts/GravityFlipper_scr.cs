/*
 * Flips gravity for the players when either touches the child object named Collider, polled each
 * frame through its OBLELOR_CollisionInfo_scr. A flip negates the gravity, jump and minimum jump
 * forces held in PlayerControl_scr on GO_SYSTEM and rotates the player model. With GlobalFlip set,
 * both players flip whichever one touched; otherwise only a touching player flips. FlipBuffer
 * limits this to one flip per contact.
 */
using UnityEngine;

public class GravityFlipper_scr : MonoBehaviour
{
    public bool GlobalFlip;
    GameObject GO_SYSTEM;

    GameObject Col;
    GameObject Player1;
    GameObject Player2;
    /// <summary>
    /// Set after a flip and cleared only on a frame when neither player touches, so staying in
    /// contact does not flip back and forth every frame.
    /// </summary>
    bool FlipBuffer;
	// Use this for initialization
	void Start ()
    {
        Col = transform.Find("Collider").gameObject;
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");

	}
	
	// Update is called once per frame
	void Update ()
    {
        //If either player collides with the flipper
        if (Col.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player1) || Col.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player2))
        {
            // Negating keeps each magnitude: a gravity force of 2 becomes -2, and a second contact
            // turns it back to 2. Animation_scr reads the sign of the gravity force to choose each
            // player's facing, replacing the rotation set here on every unpaused frame.
            if (GlobalFlip && !FlipBuffer)
            {
                //Affect all objects
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1GravityForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1GravityForce;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1JumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1JumpForce;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MinJumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MinJumpForce;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedY = 0;
                Player1.transform.localEulerAngles += new Vector3(0, 0, 180);

                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2GravityForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2GravityForce;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2JumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2JumpForce;
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MinJumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MinJumpForce;
                // Player2's vertical speed is negated here while Player1's is zeroed.
                GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedY *= -1;
                Player2.transform.localEulerAngles += new Vector3(0, 0, 180);

                FlipBuffer = true;
            }
            else if(!FlipBuffer)
            {
                //Affect only collided-with object
                if (Col.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player1))
                {
                    // Both player checks run in this branch, so if both touch on the same frame
                    // both flip; this branch rotates about x rather than z.
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1GravityForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1GravityForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1JumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1JumpForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MinJumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MinJumpForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedY = 0;
                    Player1.transform.localEulerAngles += new Vector3(180, 0, 0);
                
                    FlipBuffer = true;
                }
                if (Col.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player2))
                {
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2GravityForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2GravityForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2JumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2JumpForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MinJumpForce = -GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MinJumpForce;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedY = 0;
                    Player2.transform.localEulerAngles += new Vector3(180, 0, 0);
     
                    FlipBuffer = true;
                }
            }
        }
        else
        {
            // Re-arms the flipper once neither player touches it.
            FlipBuffer = false;
        }
	}
}
