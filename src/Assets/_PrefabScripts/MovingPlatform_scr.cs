/*
 * Moves a Rigidbody platform back and forth along a straight line during physics steps. Start
 * derives the line from an angle and a distance, fixing the start and end points. FixedUpdate then
 * steps the platform along that line at constant speed while MoveActive is set and the game isn't
 * paused, reversing when it passes either end.
 */
using UnityEngine;

public class MovingPlatform_scr : MonoBehaviour
{
    /// <summary>
    /// Angle is in degrees; Distance is the horizontal extent of a sloped path, or the height of a
    /// vertical one.
    /// </summary>
    public float AngleOfMotion;
    public float Distance;
    public float Runtime;
    public bool InvertAngle;
    public bool MoveActive;

    private GameObject GO_SYSTEM;
    
    private Vector3 StartPos;
    private Vector3 EndPos;
    private float ODeltaX;
    private float ODeltaY;
    private float DeltaX;
    private float DeltaY;
    private float SpeedFactor;
    /// <summary>
    /// Sign applied to both step components; negated at each end, starting (1, 1) so the platform
    /// first heads toward EndPos.
    /// </summary>
    private Vector2 Direction;

    void Start()
    {
        GO_SYSTEM = GameObject.Find("GO_SYSTEM");

        Direction = new Vector2(1, 1);
        StartPos = transform.position;
        // Exactly 90 gives a vertical path; otherwise x moves 1 per unit of Distance and y by
        // tan(angle), so 45 degrees with Distance 4 ends 4 right and 4 up.
        if (AngleOfMotion == 90)
        {
            ODeltaX = 0;
            ODeltaY = 1;
        }
        else
        {
            ODeltaX = 1;
            ODeltaY = Mathf.Tan(AngleOfMotion * Mathf.PI / 180 );
        }

        // InvertAngle mirrors the path downward.
        if (InvertAngle == true)
        {
            ODeltaY = -ODeltaY;
        }

        EndPos = StartPos + new Vector3(ODeltaX * Distance, ODeltaY * Distance, 0);
    }

    private void FixedUpdate()
    {
        if (GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused == false)
        {
            if (MoveActive == true)
            {
                // In FixedUpdate, Time.deltaTime gives the fixed step, so x covers Distance in
                // Runtime seconds; for example, Distance 4, Runtime 2 and a 0.02 s step move 0.04
                // per step.
                SpeedFactor = Distance / Runtime * Time.deltaTime;
                DeltaX = ODeltaX * SpeedFactor * Direction.x;
                DeltaY = ODeltaY * SpeedFactor * Direction.y;

                // On a rising path, passing EndPos upward or StartPos downward in x or y reverses
                // the platform, which then steps back by twice the new delta. On a vertical path x
                // never changes, so only y can trigger.
                if (InvertAngle == false)
                {
                    if (transform.position.x > EndPos.x || transform.position.y > EndPos.y)
                    {
                        Direction = -Direction;
                        SpeedFactor = Distance / Runtime * Time.deltaTime;
                        DeltaX = ODeltaX * SpeedFactor * Direction.x;
                        DeltaY = ODeltaY * SpeedFactor * Direction.y;
                        transform.position += new Vector3(DeltaX * 2, DeltaY * 2, 0);
                        // The new position is also passed to the Rigidbody through MovePosition.
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                    else
                    if (transform.position.x < StartPos.x || transform.position.y < StartPos.y)
                    {
                        Direction = -Direction;
                        SpeedFactor = Distance / Runtime * Time.deltaTime;
                        DeltaX = ODeltaX * SpeedFactor * Direction.x;
                        DeltaY = ODeltaY * SpeedFactor * Direction.y;
                        transform.position += new Vector3(DeltaX * 2, DeltaY * 2, 0);
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                    else
                    {
                        transform.position += new Vector3(DeltaX , DeltaY, 0);
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                }
                else
                {
                    // On a falling path the y bounds are compared the other way round, and the
                    // reversed step is taken once.
                    if (transform.position.x > EndPos.x || transform.position.y < EndPos.y)
                    {
                        Direction = -Direction;
                        SpeedFactor = Distance / Runtime * Time.deltaTime;
                        DeltaX = ODeltaX * SpeedFactor * Direction.x;
                        DeltaY = ODeltaY * SpeedFactor * Direction.y;
                        transform.position += new Vector3(DeltaX, DeltaY, 0);
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                    else
                    if (transform.position.x < StartPos.x || transform.position.y > StartPos.y)
                    {
                        Direction = -Direction;
                        SpeedFactor = Distance / Runtime * Time.deltaTime;
                        DeltaX = ODeltaX * SpeedFactor * Direction.x;
                        DeltaY = ODeltaY * SpeedFactor * Direction.y;
                        transform.position += new Vector3(DeltaX, DeltaY, 0);
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                    else
                    {
                        transform.position += new Vector3(DeltaX, DeltaY, 0);
                        gameObject.GetComponent<Rigidbody>().MovePosition(transform.position);
                    }
                }
            } 
        } 
    }
}
