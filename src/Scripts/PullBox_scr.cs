/*
 * Lets either player drag a box while standing in this trigger, which sits on a child of the box.
 * Trigger enter and exit set a flag per player by object name. Update acts when a flagged player
 * is low enough, holds PushPull and moves away from the box. The box's horizontal velocity then
 * trails the player, and a counter-speed goes into PlayerControl_scr's AddSpeedX.
 */
using UnityEngine;

public class PullBox_scr : MonoBehaviour
{

    private GameObject Player1;
    private GameObject Player2;
    private GameObject GO_SYSTEM;
    /// <summary>
    /// The parent object is the box that moves; this object only supplies the trigger volume.
    /// </summary>
    private GameObject Box;
    
    /// <summary>
    /// True between trigger enter and exit for the matching player.
    /// </summary>
    private bool Player1IsColliding;
    private bool Player2IsColliding;

	// Use this for initialization
	void Start ()
    {
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
        Box = this.gameObject.transform.parent.gameObject;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Player1IsColliding == true)
        {
            // A player more than 0.2 above the trigger's center, such as one standing on the box,
            // cannot pull.
            if (Player1.transform.position.y < this.transform.position.y + 0.2)
            {
                // Player right of the box and moving right. AddSpeedX gets −8 × |SpeedX| / HSpeed;
                // SpeedX 2 with HSpeed 4 adds −4. The box takes the player's x velocity plus 0.2
                // and keeps its own y velocity. The sum builds every frame until
                // PlayerControl_scr's FixedUpdate resets it.
                if (this.transform.parent.position.x < Player1.transform.position.x && OBLELOR_Input.PushPull() && OBLELOR_Input.Right() == true)
                {
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += -8.0f * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1HSpeed);
                    Box.GetComponent<Rigidbody>().velocity = new Vector3(Player1.GetComponent<Rigidbody>().velocity.x + 0.2f, Box.GetComponent<Rigidbody>().velocity.y , 0);
                }
                // Mirror case: a player left of the box moving left adds a positive amount, and
                // the box trails at the player's velocity minus 0.2.
                if (this.transform.parent.position.x > Player1.transform.position.x && OBLELOR_Input.PushPull() && OBLELOR_Input.Left() == true)
                {
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += 8.0f * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1HSpeed);
                    Box.GetComponent<Rigidbody>().velocity = new Vector3(Player1.GetComponent<Rigidbody>().velocity.x - 0.2f, Box.GetComponent<Rigidbody>().velocity.y , 0);
                }

                
            }
        }
        if (Player2IsColliding == true)
        {
            if (Player2.transform.position.y < this.transform.position.y + 0.2)
            {
                // Same rules for Player2, writing Player2AddSpeedX.
                if (this.transform.parent.position.x < Player2.transform.position.x && OBLELOR_Input.PushPull() && OBLELOR_Input.Right() == true)
                {
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += -8.0f * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2HSpeed);
                    Box.GetComponent<Rigidbody>().velocity = new Vector3(Player2.GetComponent<Rigidbody>().velocity.x + 0.2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                }
                if (this.transform.parent.position.x > Player2.transform.position.x && OBLELOR_Input.PushPull() && OBLELOR_Input.Left() == true)
                {
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += 8.0f * (Mathf.Abs(GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX) / GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2HSpeed);
                    Box.GetComponent<Rigidbody>().velocity = new Vector3(Player2.GetComponent<Rigidbody>().velocity.x - 0.2f, Box.GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
        }
    }

    /// <summary>
    /// Players are recognized by GameObject name, so the scene names must match exactly.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Player1")
        {
            Player1IsColliding = true;
        }
        if (col.gameObject.name == "Player2")
        {
            Player2IsColliding = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "Player1")
        {
            Player1IsColliding = false;
        }
        if (col.gameObject.name == "Player2")
        {
            Player2IsColliding = false;
        }
    }
}
