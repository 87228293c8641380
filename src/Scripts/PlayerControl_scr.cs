/*
 * Drives two player characters from one shared input source, and each player has its own speeds,
 * gravity and ladder state. Update reads input and adjusts each player's SpeedX and SpeedY.
 * FixedUpdate then applies friction, clamping and gravity, turns the speeds into the MoveDirection
 * vectors and writes them straight into each Rigidbody's velocity. Ground and jump checks cast
 * three short rays from the player's feet, or from the head when gravity is zero or negative, so
 * flipping the sign of GravityForce turns a player upside down. AddSpeedX lets other scripts, such
 * as PullBox_scr, add horizontal velocity for one physics step. Pausing through InGameUI_scr halts
 * both bodies.
 */
using UnityEngine;

public class PlayerControl_scr : MonoBehaviour
{
    /// <summary>
    /// Start looks these up by name, and every other method dereferences them, so scene objects
    /// named Player1, Player2 and GO_SYSTEM must exist.
    /// </summary>
    GameObject Player1;
    GameObject Player2;
    /// <summary>
    /// Carries InGameUI_scr, whose IsGamePaused flag gates both Update and FixedUpdate; PullBox_scr
    /// also finds this component on GO_SYSTEM.
    /// </summary>
    GameObject GO_SYSTEM;

    /// <summary>
    /// Velocity assigned to the Rigidbody in UpdatePosition. Each physics step rebuilds x from
    /// SpeedX plus AddSpeedX and y from SpeedY, and z stays at zero.
    /// </summary>
    public Vector3 Player1MoveDirection = Vector2.zero;
    public Vector3 Player2MoveDirection = Vector2.zero;

    //NextFrame
    bool NextFrameBuffer;

    //Player1

    //Movement
    public float Player1HSpeed;
    /// <summary>
    /// Climbing speed on a ladder: Up sets SpeedY to plus this value and Down sets it to minus this
    /// value.
    /// </summary>
    public float Player1VSpeed;
    /// <summary>
    /// Horizontal acceleration per second, scaled by smoothDeltaTime while Left or Right is held.
    /// </summary>
    public float Player1Acceleration;

    /// <summary>
    /// Subtracted from SpeedY once per physics step and not scaled by time. A positive value makes
    /// the ground checks look down; zero or negative makes them look up.
    /// </summary>
    public float Player1GravityForce;
    /// <summary>
    /// SpeedY assigned when a jump starts.
    /// </summary>
    public float Player1JumpForce;
    /// <summary>
    /// Cap applied to SpeedY when the jump button is released; its sign chooses whether the cap
    /// limits upward or downward speed.
    /// </summary>
    public float Player1MinJumpForce;
    /// <summary>
    /// Extra horizontal velocity added after SpeedX is clamped and zeroed at the end of
    /// FixedUpdate, so it lasts one physics step. PullBox_scr accumulates into it from its Update.
    /// </summary>
    public float Player1AddSpeedX;

    /// <summary>
    /// Working horizontal speed. Off ladders it is clamped to plus or minus |HSpeed|, and friction
    /// decays it every physics step.
    /// </summary>
    public float Player1SpeedX;
    public float Player1SpeedY;

    /// <summary>
    /// While this is true, horizontal clamping and gravity are skipped and Up or Down set vertical
    /// speed directly. Left or Right clears it for both players.
    /// </summary>
    public bool Player1IsOnLadder;
    /// <summary>
    /// This class only reads this flag. It decides whether a stalled or grounded player keeps
    /// vertical speed.
    /// </summary>
    public bool Player1WantsToBeOnLadder;
    /// <summary>
    /// Set by Jump. FixedUpdate clears it once the player is grounded and SpeedY has dropped below
    /// 0.4 toward the ground side.
    /// </summary>
    public bool Player1IsJumping;
    public bool Player1HasKey;
    /// <summary>
    /// While this is true, Up no longer climbs.
    /// </summary>
    public bool Player1AtTopLadder;

    /// <summary>
    /// Last horizontal facing, either 1 or -1, taken from the sign of SpeedX. It stays 0 until the
    /// player first moves and keeps its value while SpeedX is 0.
    /// </summary>
    public int Player1Direction;
    bool Player1IsAirborne;

    /// <summary>
    /// Position saved at the previous UpdateVerticalMovement. Comparing its y with the current y
    /// shows whether vertical motion stalled over one step.
    /// </summary>
    Vector3 Player1BuffPos;

    //Player2

    //Movement
    public float Player2HSpeed;
    /// <summary>
    /// Same roles as Player1's fields, for the second character; its ground checks accept BlueSolid
    /// where Player1's accept RedSolid.
    /// </summary>
    public float Player2VSpeed;
    public float Player2Acceleration;

    public float Player2GravityForce;
    public float Player2JumpForce;
    public float Player2MinJumpForce;
    public float Player2AddSpeedX;

    public float Player2SpeedX;
    public float Player2SpeedY;

    public bool Player2IsOnLadder;
    public bool Player2WantsToBeOnLadder;
    public bool Player2IsJumping;
    public bool Player2HasKey;
    public bool Player2AtTopLadder;

    public int Player2Direction;
    bool Player2IsAirborne;

    Vector3 Player2BuffPos;

    void Start()
    {
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");
    }

    void Update()
    {

        // While the game is paused, only the else branch runs: input is ignored and both bodies
        // are held still.
        if (GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused == false)
        {
            if (Player1SpeedX > 0)
            {
                Player1Direction = 1;
            }
            if (Player1SpeedX < 0)
            {
                Player1Direction = -1;
            }


            if (Player2SpeedX > 0)
            {
                Player2Direction = 1;
            }
            if (Player2SpeedX < 0)
            {
                Player2Direction = -1;
            }

            // Sets the physics step to the last frame's duration, so FixedUpdate runs about once
            // per rendered frame and the step length matches the frame.
            Time.fixedDeltaTime = Time.deltaTime;

            // With neither direction held and the player grounded, horizontal speed stops at once.
            // In the air SpeedX is kept, so momentum carries through a jump and decays only by
            // friction.
            if (OBLELOR_Input.Left() == false && OBLELOR_Input.Right() == false && IsPlayer1Onground() == true)
            {
                Player1SpeedX = 0;
            }

            if (OBLELOR_Input.Left() == false && OBLELOR_Input.Right() == false && IsPlayer2Onground() == true)
            {
                Player2SpeedX = 0;
            }

            // Zeroes ladder climbing speed unless Up and Down are both held. The branches below
            // set it again for whichever key is pressed, so a climber stops as soon as the key is
            // released.
            if (OBLELOR_Input.Up() == false || OBLELOR_Input.Down() == false)
            {
                if (Player1IsOnLadder == true)
                {
                    Player1SpeedY = 0;
                }
                if (Player2IsOnLadder == true)
                {
                    Player2SpeedY = 0;
                }
            }

            // Climbing up also zeroes SpeedX; at the ladder top, Up does nothing.
            if (OBLELOR_Input.Up() == true)
            {
                if (Player1IsOnLadder == true && Player1AtTopLadder == false)
                {
                    Player1SpeedY = Player1VSpeed;
                    Player1SpeedX = 0;
                }
                if (Player2IsOnLadder == true && Player2AtTopLadder == false)
                {
                    Player2SpeedY = Player2VSpeed;
                    Player2SpeedX = 0;
                }
            }
            // Down has no top check. With Up and Down both held, this branch runs last, so the
            // player climbs down.
            if (OBLELOR_Input.Down() == true)
            {
                if (Player1IsOnLadder == true)
                {
                    Player1SpeedY = -Player1VSpeed;
                    Player1SpeedX = 0;
                }
                if (Player2IsOnLadder == true)
                {
                    Player2SpeedY = -Player2VSpeed;
                    Player2SpeedX = 0;
                }
            }

            // Both players share Left and Right. If either player is on a ladder, the press only
            // detaches both players from their ladders that frame; otherwise both accelerate.
            // Example: Acceleration 40 at a 0.02 s frame changes the speed by 0.8.
            if (OBLELOR_Input.Left() == true)
            {
                if (Player1IsOnLadder == true || Player2IsOnLadder == true)
                {
                    Player1IsOnLadder = false;
                    Player2IsOnLadder = false;
                }
                else
                {
                    Player1SpeedX -= Player1Acceleration * Time.smoothDeltaTime;
                    Player2SpeedX -= Player2Acceleration * Time.smoothDeltaTime;
                }
            }
            // Same as Left in the positive direction; holding both keys cancels out.
            if (OBLELOR_Input.Right() == true)
            {
                if (Player1IsOnLadder == true || Player2IsOnLadder == true)
                {
                    Player1IsOnLadder = false;
                    Player2IsOnLadder = false;
                }
                else
                {
                    Player1SpeedX += Player1Acceleration * Time.smoothDeltaTime;
                    Player2SpeedX += Player2Acceleration * Time.smoothDeltaTime;
                }
            }

            // Jump rechecks both players itself, so one call launches every player that can jump.
            // When both players qualify, the second call below repeats the same assignments.
            if (CanPlayer1Jump() == true)
            {
                if (OBLELOR_Input.JumpDown() == true)
                {
                    Jump();
                }
            }

            if (CanPlayer2Jump() == true)
            {
                if (OBLELOR_Input.JumpDown() == true)
                {
                    Jump();
                }
            }

            // Releasing jump cuts the rise short. With MinJumpForce 3 and SpeedY 8, SpeedY becomes
            // 3; with SpeedY 1 it is left alone. A negative MinJumpForce mirrors the test for
            // inverted gravity.
            if (OBLELOR_Input.JumpUp() == true)
            {
                if (Player2MinJumpForce > 0)
                {
                    if (Player2SpeedY > Player2MinJumpForce)
                    {
                        Player2SpeedY = Player2MinJumpForce;
                    }
                }
                else
                {
                    if (Player2SpeedY < Player2MinJumpForce)
                    {
                        Player2SpeedY = Player2MinJumpForce;
                    }
                }
            }

            if (OBLELOR_Input.JumpUp() == true)
            {
                if (Player1MinJumpForce > 0)
                {
                    if (Player1SpeedY > Player1MinJumpForce)
                    {
                        Player1SpeedY = Player1MinJumpForce;
                    }
                }
                else
                {
                    if (Player1SpeedY < Player1MinJumpForce)
                    {
                        Player1SpeedY = Player1MinJumpForce;
                    }
                }
            }
        }
        else
        {
            // While paused, velocity is zeroed every frame but SpeedX, SpeedY and MoveDirection
            // are kept, so FixedUpdate rebuilds motion from them once the game is unpaused.
            Player1.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            Player2.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
    }




    /// <summary>
    /// Physics-step half of the loop: it clears jump flags on landing, applies friction, then
    /// builds and applies the velocities. UpdatePosition must come last because it writes the
    /// MoveDirection that the two other calls fill.
    /// </summary>
    void FixedUpdate()
    {
        if (GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused == false)
        {
            // A player counts as landed only when grounded with SpeedY below 0.4 toward the ground
            // side. Right after a jump SpeedY is still large, so the flag survives the first steps
            // while the feet are near the floor.
            if (IsPlayer1Onground() == true)
            {
                if (Player1GravityForce > 0)
                {
                    if (Player1SpeedY < 0.4)
                    {
                        Player1IsJumping = false;
                    }
                }
                else
                {
                    if (Player1SpeedY > 0.4)
                    {
                        Player1IsJumping = false;
                    }
                }
            }

            if (IsPlayer2Onground() == true)
            {
                if (Player2GravityForce > 0)
                {
                    if (Player2SpeedY < 0.4)
                    {
                        Player2IsJumping = false;
                    }
                }
                else
                {
                    if (Player2SpeedY > 0.4)
                    {
                        Player2IsJumping = false;
                    }
                }
            }

            // Friction takes away 5 × deltaTime of SpeedX each step: at deltaTime 0.02, 10 becomes
            // 9. A step of 0.2 zeroes the speed, and a longer one reverses its sign.
            Player1SpeedX -= Player1SpeedX * 5 * Time.deltaTime;
            Player2SpeedX -= Player2SpeedX * 5 * Time.deltaTime;

            UpdateHorisontalMovement();
            UpdateVerticalMovement();
            UpdatePosition();

            // AddSpeedX lasts one physics step; anything other scripts added since the last step
            // is consumed here.
            Player1AddSpeedX = 0;
            Player2AddSpeedX = 0;
        }
    }

    /// <summary>
    /// Overwrites the Rigidbody velocity outright, so any velocity change from collisions lasts
    /// only until the next step, apart from what the stall checks read back.
    /// </summary>
    void UpdatePosition()
    {
        Player1.GetComponent<Rigidbody>().velocity = Player1MoveDirection;
        Player2.GetComponent<Rigidbody>().velocity = Player2MoveDirection;
    }

    void UpdateHorisontalMovement()
    {
        // Ladder climbing skips the clamp; otherwise HSpeed 5 keeps SpeedX within [-5, 5].
        // AddSpeedX is added after the clamp, so a push or pull can exceed this limit.
        if (Player1IsOnLadder == false)
        {
            Player1SpeedX = Mathf.Clamp(Player1SpeedX, -Mathf.Abs(Player1HSpeed), (Mathf.Abs(Player1HSpeed)));
        }
        if (Player2IsOnLadder == false)
        {
            Player2SpeedX = Mathf.Clamp(Player2SpeedX, -Mathf.Abs(Player2HSpeed), (Mathf.Abs(Player2HSpeed)));
        }

        Player1MoveDirection.x = Player1SpeedX + Player1AddSpeedX;
        Player2MoveDirection.x = Player2SpeedX + Player2AddSpeedX;

        // Reads the velocity the body reached after the previous step, because this step's has not
        // been written yet. If an obstacle held it within ±0.1, the stored speed resets to 0 and
        // stops building against the obstacle; MoveDirection.x for this step is already set.
        if (Player1.GetComponent<Rigidbody>().velocity.x < 0.1)
        {
            if (Player1.GetComponent<Rigidbody>().velocity.x > -0.1)
            {
                Player1SpeedX = 0;
            }
        }

        if (Player2.GetComponent<Rigidbody>().velocity.x < 0.1)
        {
            if (Player2.GetComponent<Rigidbody>().velocity.x > -0.1)
            {
                Player2SpeedX = 0;
            }
        }
    }

    void UpdateVerticalMovement()
    {
        if (Player1IsJumping == false)
        {
            // Both y values are rounded to 3 decimals, so an equal y means vertical motion stalled
            // since the last step. A player who is not jumping, wants a ladder and is not on one
            // yet stops there.
            if (System.Math.Round(Player1BuffPos.y, 3) == System.Math.Round(Player1.transform.position.y, 3) && Player1WantsToBeOnLadder == true && Player1IsOnLadder == false)
            {
                Player1SpeedY = 0;
            }
        }

        if (Player2IsJumping == false)
        {
            if (System.Math.Round(Player2BuffPos.y, 3) == System.Math.Round(Player2.transform.position.y, 3) && Player2WantsToBeOnLadder == true && Player2IsOnLadder == false)
            {
                Player2SpeedY = 0;
            }
        }



        // Off ladders, an airborne player who has stalled (for example against a ceiling) and is
        // not seeking a ladder gets SpeedY reset before gravity. The fall then starts from zero
        // instead of from stale upward speed.
        if (Player1IsOnLadder == false)
        {
            if (System.Math.Round(Player1BuffPos.y, 3) == System.Math.Round(Player1.transform.position.y, 3))
            {
                if (IsPlayer1Onground() == false && Player1WantsToBeOnLadder == false)
                {
                    Player1SpeedY = 0;
                }

            }
            // Gravity builds per physics step without deltaTime: GravityForce 0.5 takes SpeedY
            // from 0 to -0.5, -1.0 and -1.5 over three steps. A negative value accelerates the
            // player upward.
            Player1SpeedY -= Player1GravityForce;
        }

        if (Player2IsOnLadder == false)
        {
            if (System.Math.Round(Player2BuffPos.y, 3) == System.Math.Round(Player2.transform.position.y, 3))
            {
                if (IsPlayer2Onground() == false && Player2WantsToBeOnLadder == false)
                {
                    Player2SpeedY = 0;
                }

            }
            Player2SpeedY -= Player2GravityForce;
        }


        // Saved after both stall checks, so the next comparison always spans exactly one physics
        // step.
        Player1BuffPos = Player1.transform.position;
        Player2BuffPos = Player2.transform.position;

        // A grounded player who is not jumping has vertical speed zeroed, which cancels the
        // gravity just added. The exception is a player who wants a ladder and holds Up or Down.
        if (Player1IsJumping == false)
        {
            if (IsPlayer1Onground() == true)
            {
                if ((Player1WantsToBeOnLadder == false) || ((OBLELOR_Input.Up() != true) && (OBLELOR_Input.Down() != true)))
                    Player1SpeedY = 0;

            }
        }

        if (Player2IsJumping == false)
        {
            if (IsPlayer2Onground() == true)
            {
                if ((Player2WantsToBeOnLadder == false) || ((OBLELOR_Input.Up() != true) && (OBLELOR_Input.Down() != true)))
                    Player2SpeedY = 0;
            }

        }

        // SpeedY goes into the velocity unchanged, so GravityForce is measured in velocity per
        // physics step.
        Player1MoveDirection.y = Player1SpeedY;
        Player2MoveDirection.y = Player2SpeedY;
    }

    /// <summary>
    /// Gives the jump speed to every player that CanJump approves, whichever call site triggered
    /// it.
    /// </summary>
    void Jump()
    {
        //Only a player who can jump
        if (CanPlayer1Jump() == true)
        {
            Player1SpeedY = Player1JumpForce;
            Player1IsJumping = true;
        }
        if (CanPlayer2Jump() == true)
        {
            Player2SpeedY = Player2JumpForce;
            Player2IsJumping = true;
        }
    }
    /// <summary>
    /// Casts three rays, each 0.1 long, downward from 0.25 below the center at x−0.21, x and
    /// x+0.21, or upward from 0.25 above when GravityForce ≤ 0. Any hit tagged Solid, RedSolid or
    /// Player counts, so standing on the other player is grounding.
    /// </summary>
    public bool IsPlayer1Onground()
    {
        bool Player1Grounded = false;

        Vector3 player1pos = Player1.transform.position;

        RaycastHit hit01;
        RaycastHit hit02;
        RaycastHit hit03;

        if (Player1GravityForce > 0)
        {
            Physics.Raycast(new Vector3(player1pos.x - 0.21f, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit01, 0.1f);
            Physics.Raycast(new Vector3(player1pos.x, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit02, 0.1f);
            Physics.Raycast(new Vector3(player1pos.x + 0.21f, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit03, 0.1f);

            // A RaycastHit with no hit has a null collider, so this null check serves as the hit
            // test; Raycast's bool result is not used.
            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "RedSolid" || hit01.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "RedSolid" || hit02.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "RedSolid" || hit03.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }

        }
        else
        {
            Physics.Raycast(new Vector3(player1pos.x - 0.21f, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit01, 0.1f);
            Physics.Raycast(new Vector3(player1pos.x, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit02, 0.1f);
            Physics.Raycast(new Vector3(player1pos.x + 0.21f, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit03, 0.1f);
            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "RedSolid" || hit01.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "RedSolid" || hit02.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "RedSolid" || hit03.collider.gameObject.tag == "Player")
                {
                    Player1Grounded = true;
                }
            }
        }

        return Player1Grounded;
    }

    /// <summary>
    /// Same as IsPlayer1Onground, using Player2's position and gravity, with BlueSolid in place of
    /// RedSolid. Each player stands on the shared Solid tag plus its own colored surfaces.
    /// </summary>
    public bool IsPlayer2Onground()
    {
        bool Player2Grounded = false;

        Vector3 player2pos = Player2.transform.position;

        RaycastHit hit01;
        RaycastHit hit02;
        RaycastHit hit03;

        if (Player2GravityForce > 0)
        {
            Physics.Raycast(new Vector3(player2pos.x - 0.21f, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit01, 0.1f);
            Physics.Raycast(new Vector3(player2pos.x, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit02, 0.1f);
            Physics.Raycast(new Vector3(player2pos.x + 0.21f, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit03, 0.1f);

            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "BlueSolid" || hit01.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "BlueSolid" || hit02.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "BlueSolid" || hit03.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }

        }
        else
        {
            Physics.Raycast(new Vector3(player2pos.x - 0.21f, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit01, 0.1f);
            Physics.Raycast(new Vector3(player2pos.x, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit02, 0.1f);
            Physics.Raycast(new Vector3(player2pos.x + 0.21f, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit03, 0.1f);
            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "BlueSolid" || hit01.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "BlueSolid" || hit02.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "BlueSolid" || hit03.collider.gameObject.tag == "Player")
                {
                    Player2Grounded = true;
                }
            }
        }

        return Player2Grounded;
    }

    /// <summary>
    /// Same three-ray layout as IsPlayer1Onground but 0.3 long, so a jump can start slightly before
    /// touchdown. The Player tag is excluded: standing on the other player grounds but does not
    /// allow a jump.
    /// </summary>
    public bool CanPlayer1Jump()
    {
        bool CanJump = false;

        Vector3 player1pos = Player1.transform.position;

        RaycastHit hit01;
        RaycastHit hit02;
        RaycastHit hit03;

        if (Player1GravityForce > 0)
        {
            Physics.Raycast(new Vector3(player1pos.x - 0.21f, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit01, 0.3f);
            Physics.Raycast(new Vector3(player1pos.x, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit02, 0.3f);
            Physics.Raycast(new Vector3(player1pos.x + 0.21f, player1pos.y - 0.25f, player1pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit03, 0.3f);

            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }

        }
        else
        {
            Physics.Raycast(new Vector3(player1pos.x - 0.21f, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit01, 0.3f);
            Physics.Raycast(new Vector3(player1pos.x, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit02, 0.3f);
            Physics.Raycast(new Vector3(player1pos.x + 0.21f, player1pos.y + 0.25f, player1pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit03, 0.3f);
            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "RedSolid")
                {
                    CanJump = true;
                }
            }
        }

        return CanJump;
    }

    /// <summary>
    /// Player2 version: BlueSolid in place of RedSolid, the same 0.3 range and no Player tag.
    /// </summary>
    public bool CanPlayer2Jump()
    {
        bool CanJump = false;

        Vector3 player2pos = Player2.transform.position;

        RaycastHit hit01;
        RaycastHit hit02;
        RaycastHit hit03;

        if (Player2GravityForce > 0)
        {
            Physics.Raycast(new Vector3(player2pos.x - 0.21f, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit01, 0.3f);
            Physics.Raycast(new Vector3(player2pos.x, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit02, 0.3f);
            Physics.Raycast(new Vector3(player2pos.x + 0.21f, player2pos.y - 0.25f, player2pos.z), new Vector3(0.0f, -1.0f, 0.0f), out hit03, 0.3f);

            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }

        }
        else
        {
            Physics.Raycast(new Vector3(player2pos.x - 0.21f, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit01, 0.3f);
            Physics.Raycast(new Vector3(player2pos.x, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit02, 0.3f);
            Physics.Raycast(new Vector3(player2pos.x + 0.21f, player2pos.y + 0.25f, player2pos.z), new Vector3(0.0f, 1.0f, 0.0f), out hit03, 0.3f);
            if (hit01.collider != null)
            {
                if (hit01.collider.gameObject.tag == "Solid" || hit01.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }
            if (hit02.collider != null)
            {
                if (hit02.collider.gameObject.tag == "Solid" || hit02.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }
            if (hit03.collider != null)
            {
                if (hit03.collider.gameObject.tag == "Solid" || hit03.collider.gameObject.tag == "BlueSolid")
                {
                    CanJump = true;
                }
            }
        }

        return CanJump;
    }
}
