using UnityEngine;

public class PushPull_scr : MonoBehaviour {
	
	private GameObject GO_SYSTEM;
    private GameObject PlayerCollision;
	private bool inUse;
	
	// Use this for initialization
	void Start () 
	{
		GO_SYSTEM = GameObject.Find ("GO_SYSTEM");
		
		// The carried box must not collide with either player's BodyWall, or holding it above the
		// player would push the two apart.
		Physics.IgnoreCollision(transform.parent.collider, GameObject.Find("Player1").transform.FindChild("BodyWall").collider);
		Physics.IgnoreCollision(transform.parent.collider, GameObject.Find("Player2").transform.FindChild("BodyWall").collider);
        
    }
	
	// Update is called once per frame
	void Update () 
	{	
		
		
		// The else-if below means a single Use press either picks up or drops, never both in one
		// frame.
		if(PlayerCollision != null && OBLELOR_Input.UseDown() && inUse == false)
		{
            //Use Allows box to be picked up
			inUse = true;	
			
			// Kinematic stops physics from moving the box while it is parented to the player.
			transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			
			transform.parent.parent = PlayerCollision.transform;
			transform.parent.position = new Vector3 (PlayerCollision.transform.position.x,PlayerCollision.transform.position.y + 1,PlayerCollision.transform.position.z);

        }
		else
		if(inUse == true && OBLELOR_Input.UseDown())
		{
            //Use Allows box to be dropped
            inUse = false;
						
			transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			
			//The way the carrier faces
			int Direction = GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Direction;
			// The carrier's name must be read before the box is unparented below.
			if(transform.parent.parent.name == "Player2")
			{
				Direction = GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Direction;
			}
			     
			transform.parent.parent = null;
			
			//Throw
			transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(200*Direction,100,0));
		}

    }


    void OnTriggerEnter (Collider col)
	{
        //If Touching a Player, Allow Use
		if(col.gameObject.tag == "Player")
		{			
			PlayerCollision = col.gameObject;		
		}
	}
	
	void OnTriggerExit (Collider col)
	{
	    //If not touching a player, disallow use
		if(col.gameObject.tag == "Player")
		{
			PlayerCollision = null;
		}
	}
	
	void OnTriggerStay (Collider col)
	{
        //Box Gently pushes player away to avoid overlap, and a player still touching may use it
		if(col.gameObject.tag == "Player")
		{
			PlayerCollision = col.gameObject;
			// Force goes to the box, away from the player's side. Mathf.Sign returns 1 at equal x,
			// so the box is pushed right.
			transform.parent.GetComponent<Rigidbody>().AddForce((Mathf.Sign(transform.parent.position.x - col.transform.position.x)*2),0,0);
		}
	}
}
