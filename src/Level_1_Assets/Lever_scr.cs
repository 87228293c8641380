/*
 * Lever that a Player-tagged collider inside its trigger can operate with the use input. Each
 * press shifts every gate's target position by GateDeltaMovement and flips IsOpen, and the next
 * press shifts the targets back. On every unpaused frame, each gate steps toward its target on x
 * and y, shaking the main camera while it moves. The lever model meanwhile turns 3 degrees per
 * frame for TestSideway frames, in a direction set by IsOpen.
 */
using UnityEngine;

public class Lever_scr : MonoBehaviour {

	public GameObject[] MoveableGates = new GameObject[2];
	public Vector3[] GateDeltaMovement = new Vector3[2];
	public float RunTime = 0;
	private Vector3[] GateEndPos = new Vector3[2];
	private Vector3[] GateDeltaMovementN = new Vector3[2];
	private GameObject GO_SYSTEM;
    private GameObject MainCamera;
	private bool IsOpen;
	private bool PlayerIsOverlapping;
	public int TestSideway;
	private int Count;
	private GameObject Lever;
	// Use this for initialization
	void Start () {
		// Starting Count at TestSideway marks the lever animation as finished, so nothing rotates
		// until the first use press sets Count to 0.
		Count = TestSideway;
		Lever = GameObject.Find ("lever");
		GO_SYSTEM = GameObject.Find ("GO_SYSTEM");
        MainCamera = GameObject.Find("Main Camera");
		for(int i = 0; i < MoveableGates.Length; i++)
		{
			// Step is the fraction of the full move covered per step; for example, fixedDeltaTime
			// 0.02 and RunTime 2 give 0.01, so a delta of (4,0,0) moves a gate 0.04 per frame.
			float Step = Time.fixedDeltaTime / RunTime;
            GateDeltaMovementN[i] = new Vector3(GateDeltaMovement[i].x * Step, GateDeltaMovement[i].y * Step, GateDeltaMovement[i].z * Step);
		    GateEndPos[i] = MoveableGates[i].transform.position;
		}
        
	}
	
	// Update is called once per frame
	void Update () {
		if(!GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused)
		{
			if(Count < TestSideway)
			{
				if(IsOpen)
				{
					Lever.transform.localEulerAngles -= new Vector3(0,0,3f);
				}
				else{
					Lever.transform.localEulerAngles += new Vector3(0,0,3f);
				}
				Count++;
				if(PlayerIsOverlapping && OBLELOR_Input.UseDown())
				{
					// A press mid-animation reverses it: with TestSideway 30 and Count 10, Count
					// becomes 20, leaving 10 frames that undo the 10 already played once IsOpen
					// flips below.
					Count = TestSideway - Count;
				}
			}
			else{
				if(PlayerIsOverlapping && OBLELOR_Input.UseDown())
				{
					Count = 0;
				}
			}
			for(int i = 0; i < MoveableGates.Length; i++)
			{
				// Positions are compared after rounding to one decimal, so a gate stops once it
				// rounds to its target; z is never moved.
				if(System.Math.Round(MoveableGates[i].transform.position.x, 1) != System.Math.Round(GateEndPos[i].x, 1))
				{
					if(MoveableGates[i].transform.position.x < GateEndPos[i].x)
					{
						MoveableGates[i].transform.position += new Vector3(Mathf.Abs(GateDeltaMovementN[i].x),0,0);
                        MainCamera.GetComponent<OBLELOR_Screenshake_scr>().Shake(2, 0.02f, 1, 1, 1);
					}
					else if(MoveableGates[i].transform.position.x > GateEndPos[i].x)
					{
						MoveableGates[i].transform.position -= new Vector3(Mathf.Abs(GateDeltaMovementN[i].x),0,0);
                        MainCamera.GetComponent<OBLELOR_Screenshake_scr>().Shake(2, 0.02f, 1, 1, 1);
					}
				}
				if(System.Math.Round(MoveableGates[i].transform.position.y, 1) != System.Math.Round(GateEndPos[i].y, 1))
				{
					if(MoveableGates[i].transform.position.y < GateEndPos[i].y)
					{
						MoveableGates[i].transform.position += new Vector3(0,Mathf.Abs(GateDeltaMovementN[i].y),0);
                        MainCamera.GetComponent<OBLELOR_Screenshake_scr>().Shake(2, 0.02f, 1, 1, 1);
					}
					else if(MoveableGates[i].transform.position.y > GateEndPos[i].y)
					{
						MoveableGates[i].transform.position -= new Vector3(0,Mathf.Abs(GateDeltaMovementN[i].y),0);
                        MainCamera.GetComponent<OBLELOR_Screenshake_scr>().Shake(2, 0.02f, 1, 1, 1);
					}
				}
			}
			if(PlayerIsOverlapping && OBLELOR_Input.UseDown())
            {
				if(!IsOpen)
				{
					for(int i = 0; i < MoveableGates.Length; i++)
					{
						
						// Targets are shifted from their current value rather than reset, so a
						// press during movement sends the gate back toward its previous target.
						GateEndPos[i] += GateDeltaMovement[i];
					}
					IsOpen = true;
				}
				
				else{
					for(int i = 0; i < MoveableGates.Length; i++)
					{
						
						GateEndPos[i] -= GateDeltaMovement[i];
					}
					IsOpen = false;
				}
            }
		}
	}
	
	void OnTriggerEnter(Collider col)
    {
        if ((col.tag == "Player"))
        {
            PlayerIsOverlapping = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if ((col.tag == "Player"))
        {
            PlayerIsOverlapping = false;
        }
    }
}
