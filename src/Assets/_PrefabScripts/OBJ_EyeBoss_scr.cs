/*
 * Turns the object to face whichever player it last had a clear line to, and draws a beam from it
 * along its facing to the first thing hit. Each Update casts a ray at both players to pick the
 * target, then eases the z rotation toward the target's direction. It then casts along that
 * rotation to place the end of the child LineRenderer.
 */
using UnityEngine;

public class OBJ_EyeBoss_scr : MonoBehaviour
{
    private GameObject Player1;
    private GameObject Player2;
    private GameObject Target;
    private GameObject LineRenderer;
    private Vector3 LerpTargetPos = new Vector3(0, 0, 0);
    private float DeltaX;
    private float DeltaY;
    private float Angle;
    private RaycastHit hit;

    void Start()
    {
        Player1 = GameObject.Find("Player1");
        Player2 = GameObject.Find("Player2");

        LineRenderer = transform.FindChild("LineRenderer").gameObject;

        Target = Player1;
    }

    void Update()
    {
        // A player becomes the target only when the ray toward it hits that player first; Player2
        // is tested second, so when both are in view Player2 ends up the target.
        Physics.Raycast(transform.position, -(transform.position - Player1.transform.position), out hit);
        if (hit.transform.gameObject == Player1 && hit.transform.gameObject != Target)
        {
            Target = Player1;
        }

        Physics.Raycast(transform.position, -(transform.position - Player2.transform.position), out hit);
        if (hit.transform.gameObject == Player2 && hit.transform.gameObject != Target)
        {
            Target = Player2;
        }

        DeltaX = transform.position.x - Target.transform.position.x;
        DeltaY = transform.position.y - Target.transform.position.y;

        // Angle points from the target to the boss, wrapped to 0-360. For example, a target
        // straight to the left gives 0, and the beam below, cast along the negated cosine and
        // sine, then points left toward it.
        Angle = (Mathf.Atan2(DeltaY, DeltaX) * 180) / Mathf.PI;
        if (Angle < 0) { Angle += 360; }

        // rounding if previous angle equals past 180
        if (transform.localEulerAngles.z > 180)
        {
            if (transform.localEulerAngles.z < 360)
            {
                // LerpAngle turns 5% of the shortest way each frame, so the beam trails a moving
                // target.
                transform.localEulerAngles = new Vector3(0, 0, Mathf.LerpAngle(transform.localEulerAngles.z, Mathf.Abs(Angle), 0.05f));
            }
        }
        else
        {
            transform.localEulerAngles = new Vector3(0, 0, Mathf.LerpAngle(transform.localEulerAngles.z, Mathf.Abs(Angle), 0.05f));
        }

        // line
        float LineRadius = 0;
        float DeltaX_line;
        float DeltaY_line;
        float DeltaZ_line;

        DeltaX_line = Mathf.Cos(transform.localEulerAngles.z * Mathf.PI / 180);
        DeltaY_line = Mathf.Sin(transform.localEulerAngles.z * Mathf.PI / 180);
        DeltaZ_line = LineRadius;

        // The beam stops at the first collider along the facing, whether a player or anything
        // else.
        if (Physics.Raycast(transform.position, new Vector3(-DeltaX_line, -DeltaY_line, DeltaZ_line), out hit))
        {
            LerpTargetPos = hit.point;
        }
        else
        {
            // nothing in the way: the line runs on off the screen
            LerpTargetPos = transform.position + new Vector3(-DeltaX_line, -DeltaY_line, DeltaZ_line) * 100;
        }

        LineRenderer.GetComponent<LineRenderer>().SetPosition(0, transform.position);
        LineRenderer.GetComponent<LineRenderer>().SetPosition(1, LerpTargetPos);
    }
}
