/*
 * Drives both player characters' Animators and facing each frame from the movement state on the
 * PlayerControl_scr component of the GO_SYSTEM object, and plays the death effects. Start caches
 * the scene objects by name, so GO_SYSTEM, Player1, Player2 and Main Camera must exist when it
 * runs. Update picks an orientation first and then an animation state, and later steps in the same
 * frame override earlier ones. Once either death method sets DeathActive, Update stops touching
 * the Animators.
 */
using UnityEngine;

public class Animation_scr : MonoBehaviour {   
    /// <summary>
    /// Public flag raised by both death methods and cleared only in Start within this class.
    /// </summary>
    public bool isDying;
    GameObject Player1;
    GameObject Player2;
    GameObject GO_SYSTEM;
    GameObject MainCamera;
    /// <summary>
    /// Private and only ever set true here, so after a death this component no longer drives
    /// animation for the rest of its life.
    /// </summary>
    bool DeathActive;
	// Use this for initialization
	void Start () {
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        MainCamera = GameObject.Find("Main Camera");
        isDying = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
                
        // Runs before the pause check and regardless of it; passing 0 as normalized time restarts
        // the jump clip from its beginning on every press.
        if (OBLELOR_Input.JumpDown())
        {
            Player1.GetComponent<Animator>().Play("Jane_Jumping", 0, 0);
            Player2.GetComponent<Animator>().Play("Montez_Jumping", 0, 0);

        }


        // Both Animators are re-enabled at the start of every active frame, which undoes the
        // ladder freeze applied at the end of the previous frame.
        if (!GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused && !DeathActive)
        {
            Player1.GetComponent<Animator>().enabled = true;
            Player2.GetComponent<Animator>().enabled = true;
                // Gravity above zero gives an upright pose, with yaw 0 for direction above zero
                // and 180 otherwise; gravity at zero or below adds a 180 roll and swaps those yaw
                // values. This overwrites any rotation set elsewhere, such as by
                // GravityFlipper_scr, on every unpaused frame.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1GravityForce > 0)
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Direction > 0)
                    {
                        Player1.transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    else
                    {
                        Player1.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                }
                else
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Direction > 0)
                    {
                        Player1.transform.localEulerAngles = new Vector3(0, 180, 180);
                    }
                    else
                    {
                        Player1.transform.localEulerAngles = new Vector3(0, 0, 180);
                    }
                }


                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2GravityForce > 0)
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Direction > 0)
                    {
                        Player2.transform.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    else
                    {
                        Player2.transform.localEulerAngles = new Vector3(0, 180, 0);
                    }
                }
                else
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Direction > 0)
                    {
                        Player2.transform.localEulerAngles = new Vector3(0, 180, 180);
                    }
                    else
                    {
                        Player2.transform.localEulerAngles = new Vector3(0, 0, 180);
                    }
                }

                // Only grounded players get run or idle, and running needs the speed sign to match
                // the direction and a magnitude above 0.2.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground())
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Direction > 0 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX > 0.2f)
                    {
                        Player1.GetComponent<Animator>().Play("Jane_Running", 0);
                    }
                    else if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1Direction < 0 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX < -0.2f)
                    {
                        Player1.GetComponent<Animator>().Play("Jane_Running", 0);
                    }
                    else if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX > -0.2 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1SpeedX < 0.2)
                    {
                        Player1.GetComponent<Animator>().Play("Jane_Idle", 0);
                    }
                }

                // Player2 needs a magnitude above 0.8 to run but below 0.2 to idle, so a speed of
                // 0.5 with direction 1 matches neither branch and no Play call is made that frame.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground())
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Direction > 0 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX > 0.8f)
                    {
                        Player2.GetComponent<Animator>().Play("Montez_Running", 0);
                    }
                    else if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2Direction < 0 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX < -0.8f)
                    {
                        Player2.GetComponent<Animator>().Play("Montez_Running", 0);
                    }
                    else if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX > -0.2 && GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2SpeedX < 0.2)
                    {
                        Player2.GetComponent<Animator>().Play("Montez_Idle", 0);
                    }
                }

                // Checked after run and idle, so a jumping player who is not on a ladder ends the
                // frame in the jumping state.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsJumping)
                {

                    if (!GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder)
                    {
                        Player1.GetComponent<Animator>().Play("Jane_Jumping", 0);
                    }
                }
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsJumping)
                {
                    if (!GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder)
                    {
                        Player2.GetComponent<Animator>().Play("Montez_Jumping",0);
                    }
                }
                // Climbing plays only while vertical input is held, and the same input is read for
                // both players.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder)
                {
                    if (OBLELOR_Input.Up() || OBLELOR_Input.Down())
                    {
                        Player1.GetComponent<Animator>().Play("Jane_Climbing", 0);
                    }
                }
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder)
                {
                    if (OBLELOR_Input.Up() || OBLELOR_Input.Down())
                    {
                        Player2.GetComponent<Animator>().Play("Montez_Climbing", 0);
                    }
                }
                // With no vertical input on a ladder the Animator is disabled, freezing the
                // current pose; this must come after the enable at the top of the block.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder)
                {
                    if (!OBLELOR_Input.Up() && !OBLELOR_Input.Down())
                    {

                        Player1.GetComponent<Animator>().enabled = false;
                    }
                }
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder)
                {
                    if (!OBLELOR_Input.Up() && !OBLELOR_Input.Down())
                    {

                        Player2.GetComponent<Animator>().enabled = false;
                    }
                }
            }
        else
        {
            // When paused, the Animators are disabled to freeze both poses; during a death neither
            // branch touches them, leaving them as the last active frame set them.
            if (!DeathActive)
            {
                Player1.GetComponent<Animator>().enabled = false;
                Player2.GetComponent<Animator>().enabled = false;
            }
        
        }
    }

    /// <summary>
    /// Marks the death, shakes the main camera and starts the BloodSpatter particle system under
    /// both players together; each player needs a child named BloodSpatter with a ParticleSystem.
    /// </summary>
    public void PlaySawDeath()
    {
        isDying = true;       
        MainCamera.GetComponent<OBLELOR_Screenshake_scr>().Shake(70, 0.3f, 1f, 1f, 1f);
        Player1.transform.FindChild("BloodSpatter").GetComponent<ParticleSystem>().Play();
        Player2.transform.FindChild("BloodSpatter").GetComponent<ParticleSystem>().Play();
        DeathActive = true;
    }
    /// <summary>
    /// Same as PlaySawDeath but without the camera shake.
    /// </summary>
    public void PlaySpikeDeath()
    {
        isDying = true;
        Player1.transform.FindChild("BloodSpatter").GetComponent<ParticleSystem>().Play();
        Player2.transform.FindChild("BloodSpatter").GetComponent<ParticleSystem>().Play();
        DeathActive = true;
    }
}
