/*
 * Lets either player push the parent box sideways while standing inside this trigger. Trigger
 * callbacks set a per-player flag by object name, and Update reads it each frame. A player below
 * the trigger's top who holds the arrow key pointing from their side toward the box nudges it on
 * the first press. It also drives the box's Rigidbody x velocity from that player's move direction
 * on GO_SYSTEM's PlayerControl_scr and adds a counter-speed to that player's AddSpeedX. Both
 * players read the same arrow keys. Leaving the trigger stops a box that isn't falling.
 */
using UnityEngine;

public class PushBox_scr : MonoBehaviour
{
	private GameObject Player1;
	private GameObject Player2;
	private GameObject GO_SYSTEM;
    private GameObject Box;

    private bool Player1IsColliding;
    private bool Player2IsColliding;

	// Use this for initialization
	void Start ()
	{	
		// Looked up by name once, so objects named Player1, Player2 and GO_SYSTEM must exist when
		// Start runs.
		Player1 = GameObject.Find("Player1");
		Player2 = GameObject.Find("Player2");
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
        // The trigger sits on a child of the box, so the box is its parent.
        Box = transform.parent.gameObject;
    }
	
	// Update is called once per frame
	void Update ()
	{	
        if (Player1IsColliding)
        {
            // Only a player whose y is under the trigger's y plus 0.2 pushes; a player higher than
            // that, such as one on top, does not move the box.
            if (Player1.transform.position.y < transform.position.y + 0.2)
            {
                if (transform.parent.position.x < Player1.transform.position.x)
                {
                    // While Left is held, each frame adds 6*|SpeedX|/HSpeed to Player1AddSpeedX,
                    // opposite in sign to the push; e.g. SpeedX -4 with HSpeed 8 adds 3.
                    if (OBLELOR_Input.Left())
                    {   
                        //Gently Push the box
                        if(OBLELOR_Input.LeftDown() && Vector2.Distance(Box.transform.position, Player1.transform.position) < .75)
                        {
                            // Applied once per key press rather than per held frame, and only
                            // within 0.75 units (Vector2.Distance drops z).
                            Box.transform.position = Box.transform.position + new Vector3(-.05f, 0, 0);
                        }
                        
                        //Act of Pushing, Add to results
                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += 6 * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX)/GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1HSpeed) ;
                        // Box x velocity follows the player's move direction shifted 0.2 toward
                        // the pusher's side; the y velocity is kept so a falling box keeps
                        // falling.
                        Box.GetComponent<Rigidbody>().velocity = new Vector3(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MoveDirection.x + .2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                    }
                }

                // Mirror case: the player is left of the box, Right pushes toward +x, the speed
                // feedback is negative and the velocity offset is -0.2; with equal x neither
                // branch runs.
                if (transform.parent.position.x > Player1.transform.position.x)
                {
                    if (OBLELOR_Input.Right())
                    {
                        //Gently Push the box
                        if (OBLELOR_Input.RightDown() && Vector2.Distance(Box.transform.position, Player1.transform.position) < .75)
                        {
                            Box.transform.position = Box.transform.position + new Vector3(.05f, 0, 0);
                        }

                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += -6 * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1HSpeed);
                        Box.GetComponent<Rigidbody>().velocity = new Vector3(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1MoveDirection.x - .2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                    }
                }
            }
        }

        // Same steps for Player2 with its own speed fields; both blocks can run in one frame, and
        // then Player2's velocity write is the one that stays.
        if (Player2IsColliding)
        {
            if (Player2.transform.position.y < transform.position.y + 0.2)
            {
                if (transform.parent.position.x < Player2.transform.position.x)
                {
                        
                    if (OBLELOR_Input.Left())
                    {
                        //Gently Push the box
                        if (OBLELOR_Input.LeftDown() && Vector2.Distance(Box.transform.position, Player2.transform.position) < .75)
                        {
                            Box.transform.position = Box.transform.position + new Vector3(-.05f, 0, 0);
                        }

                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += 6 * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2HSpeed);
                        Box.GetComponent<Rigidbody>().velocity = new Vector3(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MoveDirection.x + .2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                    }
                }

                if (transform.parent.position.x > Player2.transform.position.x)
                {
                    if (OBLELOR_Input.Right())
                    {
                        //Gently Push the box
                        if (OBLELOR_Input.RightDown() && Vector2.Distance(Box.transform.position, Player2.transform.position) < .75)
                        {
                            Box.transform.position = Box.transform.position + new Vector3(.05f, 0, 0);
                        }

                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += -6 * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2HSpeed);
                        Box.GetComponent<Rigidbody>().velocity = new Vector3(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2MoveDirection.x - .2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                    }
                }
            }
        }

    }

	/// <summary>
	/// Flags are set by exact object name; other colliders are ignored.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
        
		if(col.gameObject.name == "Player1"){
			Player1IsColliding = true;
        }
		if(col.gameObject.name == "Player2"){
			Player2IsColliding = true;
		}
        }
	
	/// <summary>
	/// Leaving clears the flag, and the box is stopped only if its vertical speed is under 0.1, so
	/// a box in the air keeps its momentum.
	/// </summary>
	void OnTriggerExit (Collider col)
	{
		if(col.gameObject.name == "Player1"){
			Player1IsColliding = false;
            if (Mathf.Abs(Box.GetComponent<Rigidbody>().velocity.y) < .1f)
            {
                Box.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
		if(col.gameObject.name == "Player2"){
			Player2IsColliding = false;
            if (Mathf.Abs(Box.GetComponent<Rigidbody>().velocity.y) < .1f)
            {
                Box.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }	
	}
}
