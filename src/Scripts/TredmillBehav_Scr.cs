using UnityEngine;

public class TredmillBehav_Scr : MonoBehaviour
{
    /// <summary>
    /// Speed times Direction is added every frame, 3 per frame by default, and is not scaled by
    /// frame time.
    /// </summary>
    public int Direction = 1;
    public float Speed = 3;
    public bool GlobalEffect = false;

    GameObject GO_SYSTEM;

    //Bool active when player 1 or two is colliding 
    bool Player1Active = false;
    bool Player2Active = false;

    // Use this for initialization
    void Start()
    {
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
    }

    // Update is called once per frame
    void Update()
    {
        // Belt movement is skipped while the game is paused, but the player flags still update
        // through the triggers.
        if (GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused == false)
        {
            //If either 1 or 2 is active
            if (Player1Active || Player2Active)
            {
                //If global, affect both players
                if (GlobalEffect == true )
                {
                    // In global mode, either player standing on the belt moves both players.
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += Speed * Direction;
                    GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += Speed * Direction;
                }
                else
                {
                    //If global not true, affect Player 1 when 1 true, and Player 2 when 2 is true
                    if (Player1Active)
                    {
                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1AddSpeedX += Speed * Direction;
                    }

                    if (Player2Active)
                    {
                        GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2AddSpeedX += Speed * Direction;
                    }
                }
            }     
        }
    }

	void OnTriggerEnter (Collider Col)
	{
		// Players are matched by object name, so renaming them breaks the belt.
		if(Col.gameObject.name== "Player1")
		{
			//affect player 1
			Player1Active = true;
		}
		
		if(Col.gameObject.name== "Player2")
		{
			Player2Active = true;
            //affect player 2
            
        }		
	}
	
	void OnTriggerExit(Collider Col)
	{
		if(Col.gameObject.name== "Player1")
		{
			Player1Active = false;
        }
		
		if(Col.gameObject.name== "Player2")
		{
			Player2Active = false;
        }	
	}
}
