/*
 * Plays footstep, jump and ladder sounds from shared input and the PlayerControl_scr state on
 * GO_SYSTEM, through a pool of AudioSources found on this object in Start. Update throttles the
 * repeating sounds with frame counters and passes each randomly chosen clip to Play.
 */
using UnityEngine;

public class Audio_scr : MonoBehaviour
{
    GameObject GO_SYSTEM;
    public AudioClip[] WalkCycle = new AudioClip[10];
    public AudioClip[] JumpCycle = new AudioClip[10];
    public AudioClip[] LadderCycle = new AudioClip[10];
    AudioSource[] AudioChannel = new AudioSource[10];
    private int WalkFrames;
    private int LadderFrames;
	// Use this for initialization
	void Start ()
    {
       
       AudioChannel = gameObject.GetComponents<AudioSource>();
       
       GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	
	// Update is called once per frame
	void Update ()
    {

        //Walking play
        if (OBLELOR_Input.Left() || OBLELOR_Input.Right())
        {
            if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground() || GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground())
            {
                // The counter plays a random walk clip on the frame it reaches 13 and then resets,
                // so holding a direction plays one step every 14 frames; it is not reset when
                // input stops.
                if (WalkFrames >= 13){WalkFrames = 0;Play(WalkCycle[Random.Range(0, WalkCycle.Length)], 0.1f);}else{WalkFrames++;}
            }
        }

        //Jump play
        if (OBLELOR_Input.JumpDown())
        {
            if (GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer1Onground() || GO_SYSTEM.GetComponent<PlayerControl_scr>().IsPlayer2Onground())
            {
                Play(JumpCycle[Random.Range(0, JumpCycle.Length)], 0.8f);
            }
        }
        //Laddder play
        if (OBLELOR_Input.Up() || OBLELOR_Input.Down())
        {
            if (GO_SYSTEM.GetComponent<PlayerControl_scr>().Player1IsOnLadder || GO_SYSTEM.GetComponent<PlayerControl_scr>().Player2IsOnLadder)
            {
                // The strict comparison means ladder sounds come every 17 frames.
                if (LadderFrames > 15) { LadderFrames = 0; Play(LadderCycle[Random.Range(0, LadderCycle.Length)], 0.2f); } else { LadderFrames++; }
            }
        }
	}

    /// <summary>
    /// Takes the first idle channel; if all are busy the clip is dropped, and Played stops later
    /// idle channels from also playing it.
    /// </summary>
    public void Play(AudioClip Clip, float Volume)
    {
        //Looks for an unused audio source and plays an audio clip on it at a specified volume
        bool Played = false;
        for (int i = 0; i < 10; i++)
        {
            if (!AudioChannel[i].isPlaying && !Played)
            {              
                AudioChannel[i].clip = Clip;
                AudioChannel[i].volume = Volume;
                AudioChannel[i].Play();
                Played = true;           
            }
        }
    }
}
