/*
 * Follows two players with an orthographic camera. Start centres it on their midpoint. Each
 * LateUpdate, unless the game is paused, eases the camera toward that midpoint plus a look-ahead
 * offset driven by input, and eases its size toward one picked from the players' distance. The
 * same pass reads each player's grounded state from the PlayerControl_scr on GO_SYSTEM and calls
 * the shake component on this object when that state changes, except while Animation_scr reports
 * dying. Setting PlayerFocus to any object switches to a fixed-size view that follows Player1
 * alone.
 */
using UnityEngine;

public class MainCamera_scr : MonoBehaviour
{
    /// <summary>
    /// Share of the remaining gap to the target position covered each frame; 0.15 closes 15% per
    /// frame, so the camera trails and settles rather than snapping.
    /// </summary>
    public float dampTime = 0.15f;
    public GameObject PlayerFocus;

    private GameObject GO_SYSTEM;

    /// <summary>
    /// SmoothDamp velocity for the orthographic size, kept between frames because SmoothDamp reads
    /// and updates the same variable on every call.
    /// </summary>
    private float velocityX;
    /// <summary>
    /// Size the camera actually zooms toward; it takes OrthoSizeSupp at once when widening, and
    /// only after a delay when narrowing.
    /// </summary>
    private float OrthoSizeReal = 3.5f;
    /// <summary>
    /// Size suggested by the players' current distance; it also divides the look-ahead offsets.
    /// </summary>
    private float OrthoSizeSupp = 3.5f;

    /// <summary>
    /// Look-ahead offset added to the camera target, eased each frame toward the target offset in
    /// cameraDeltaSupp.
    /// </summary>
    private Vector3 cameraDeltaCurrent;
    private Vector3 cameraDeltaSupp = new Vector3(0, 0, 0);
    private GameObject Player1;
    private GameObject Player2;
    private float DistanceX;
    private float DistanceY;
    private float Distance;
    private int ZoomInFrames;
    /// <summary>
    /// Grounded state of each player as seen last frame, compared with the current state to catch
    /// take-off and landing; both start true, as if on the ground.
    /// </summary>
    private bool Player1Buffer = true;
    private bool Player2Buffer = true;

    void Start()
    {
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");

        // Centre on the players' midpoint but keep the camera's own z, so its depth in front of
        // the scene is unchanged.
        Vector3 Result = new Vector3();
        Result.x = (Player1.transform.position.x + Player2.transform.position.x) / 2;
        Result.y = (Player1.transform.position.y + Player2.transform.position.y) / 2;
        Result.z = transform.position.z;

        transform.position = Result;
    }

    private void LateUpdate()
    {
        // While paused nothing moves, zooms or shakes; the camera holds its last position and
        // size.
        if (GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused == false)
        {
            // Shakes are skipped during dying, but following and zoom below still run.
            if (GO_SYSTEM.GetComponent<Animation_scr>().isDying == false)
            {
                // While a player is jumping, any change of its grounded state shakes: with 0.015
                // while the jump input is held, with 0.03 otherwise.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsJumping == true)
                {
                    if (OBLELOR_Input.Jump() == true)
                    {
                        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground() != Player1Buffer)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.015f, 1, 1, 0);
                        }
                    }
                    else
                    {
                        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground() != Player1Buffer)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.03f, 1, 1, 0);
                        }
                    }

                    // The buffer is refreshed every frame, shake or not, so each change fires only
                    // once.
                    Player1Buffer = GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground();
                }
                else
                {
                    // When not jumping, only a change from airborne to grounded shakes, as when
                    // falling onto ground.
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground() != Player1Buffer)
                    {
                        if (Player1Buffer == false)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.03f, 1, 1, 0);
                        }
                    }

                    Player1Buffer = GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground();
                }

                // Player2 is handled exactly like Player1 above, with its own buffer.
                if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsJumping == true)
                {
                    if (OBLELOR_Input.Jump() == true)
                    {
                        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground() != Player2Buffer)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.015f, 1, 1, 0);
                        }
                    }
                    else
                    {
                        if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground() != Player2Buffer)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.03f, 1, 1, 0);
                        }
                    }

                    Player2Buffer = GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground();
                }
                else
                {
                    if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground() != Player2Buffer)
                    {
                        if (Player2Buffer == false)
                        {
                            gameObject.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.03f, 1, 1, 0);
                        }
                    }

                    Player2Buffer = GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground();
                }
            }


            // A null PlayerFocus selects two-player following; any assigned object only switches
            // to the view that follows Player1 below.
            if (PlayerFocus == null)
            {
                // normal mode
                Vector3 PointOfInterest = camera.WorldToViewportPoint(new Vector3((Player1.transform.position.x + Player2.transform.position.x) / 2, (Player1.transform.position.y + Player2.transform.position.y) / 2, -10));
                // The gap between the midpoint and the world point at the viewport centre is how
                // far the camera must move to centre the midpoint; adding it to the current
                // position gives that target.
                Vector3 delta = new Vector3((Player1.transform.position.x + Player2.transform.position.x) / 2, (Player1.transform.position.y + Player2.transform.position.y) / 2, -10) - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, PointOfInterest.z));

                Vector3 destination = transform.position + delta;

                // Any movement input clears the target offset and eases the current one 5% toward
                // zero. The Left and Right checks further down run after this, so they set a new x
                // target in the same frame.
                if (OBLELOR_Input.Left() == true || OBLELOR_Input.Up() == true || OBLELOR_Input.Down() == true || OBLELOR_Input.Right() == true)
                {
                    cameraDeltaSupp = new Vector2(0, 0);

                    // lerp!
                    cameraDeltaCurrent.y = Mathf.Lerp(cameraDeltaCurrent.y, cameraDeltaSupp.y, 0.05f);
                    cameraDeltaCurrent.x = Mathf.Lerp(cameraDeltaCurrent.x, cameraDeltaSupp.x, 0.05f);
                }

                // Camera-look keys aim the offset 3 units that way, scaled by current size over
                // suggested size. For example, size 3.5 with OrthoSizeSupp 3.5 gives -3, and the
                // first held frame moves cameraDeltaCurrent.y from 0 to -0.3. On release the
                // offset stays until a movement input clears it.
                if (OBLELOR_Input.CameraDown() == true)
                {
                    cameraDeltaSupp.y = (-3) * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.y = Mathf.Lerp(cameraDeltaCurrent.y, cameraDeltaSupp.y, 0.1f);
                }
                if (OBLELOR_Input.CameraUp() == true)
                {
                    cameraDeltaSupp.y = 3 * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.y = Mathf.Lerp(cameraDeltaCurrent.y, cameraDeltaSupp.y, 0.1f);
                }
                if (OBLELOR_Input.CameraLeft() == true)
                {
                    cameraDeltaSupp.x = (-3) * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.x = Mathf.Lerp(cameraDeltaCurrent.x, cameraDeltaSupp.x, 0.1f);
                }
                if (OBLELOR_Input.CameraRight() == true)
                {
                    cameraDeltaSupp.x = 3 * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.x = Mathf.Lerp(cameraDeltaCurrent.x, cameraDeltaSupp.x, 0.1f);
                }

                // Walking left or right looks ahead 2 scaled units that way, eased at 6% per
                // frame; being later, this x target wins over the one set by the camera-look keys.
                if (OBLELOR_Input.Left() == true)
                {
                    cameraDeltaSupp.x = -2 * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.x = Mathf.Lerp(cameraDeltaCurrent.x, cameraDeltaSupp.x, 0.06f);
                }
                if (OBLELOR_Input.Right() == true)
                {
                    cameraDeltaSupp.x = 2 * camera.orthographicSize / OrthoSizeSupp;

                    // lerp!
                    cameraDeltaCurrent.x = Mathf.Lerp(cameraDeltaCurrent.x, cameraDeltaSupp.x, 0.06f);
                }
                Vector3 destination_2 = destination + cameraDeltaCurrent;

                // The offset target is eased again by dampTime, so look-ahead changes are smoothed
                // twice.
                transform.position = Vector3.Lerp(transform.position, destination_2, dampTime);
                
                // Size follows OrthoSizeReal with a half-second smoothing time.
                Camera.main.orthographicSize = Mathf.SmoothDamp(Camera.main.orthographicSize, OrthoSizeReal, ref velocityX, 0.5f);
                

                DistanceX = Mathf.Abs(Player1.transform.position.x - Player2.transform.position.x);
                DistanceY = Mathf.Abs(Player1.transform.position.y - Player2.transform.position.y);

                // Each 2 units of distance from 5 upward add 0.5 to the suggested size, from 3.5
                // below 5 to 6.5 below 17; at 17 or more the previous suggestion stays. For
                // example, players 6 apart in x and 8 in y are 10 apart, which gives 5.
                Distance = Mathf.Sqrt(DistanceX * DistanceX + DistanceY * DistanceY);

                // adapt zoom supp:
                if (Distance < 5)
                {
                    OrthoSizeSupp = 3.5f;
                }
                else if (Distance < 7)
                {
                    OrthoSizeSupp = 4;
                }
                else if (Distance < 9)
                {
                    OrthoSizeSupp = 4.5f;
                }
                else if (Distance < 11)
                {
                    OrthoSizeSupp = 5;
                }
                else if (Distance < 13)
                {
                    OrthoSizeSupp = 5.5f;
                }
                else if (Distance < 15)
                {
                    OrthoSizeSupp = 6;
                }
                else if (Distance < 17)
                {
                    OrthoSizeSupp = 6.5f;
                }

                // Zooming out applies at once. Zooming in waits: the smaller size is counted for
                // 81 frames in a row and taken on the 82nd, and any frame wanting the same or a
                // larger size resets the count.
                if (OrthoSizeReal > OrthoSizeSupp)
                {
                    if (ZoomInFrames > 80)
                    {
                        OrthoSizeReal = OrthoSizeSupp;
                    }
                    else
                    {
                        ZoomInFrames++;
                    }
                }
                else
                {
                    ZoomInFrames = 0;
                    OrthoSizeReal = OrthoSizeSupp;
                }
            }
            else
            {
                // boss mode
                Vector3 destination = new Vector3(Player1.transform.position.x, Player1.transform.position.y, -10);
                // The boss view follows Player1 alone at z -10 with size fixed at 3.5, with no
                // look-ahead and no distance zoom.
                transform.position = Vector3.Lerp(transform.position, destination, dampTime);
                Camera.main.orthographicSize = 3.5f;
            }
        }
    }
}
