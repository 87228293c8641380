using UnityEngine;

public class GlobalMusic_scr : MonoBehaviour
{
    public AudioClip Track1;
    public AudioClip Track2;
    public AudioClip Track3;
    public AudioClip Track4;
    public AudioClip Track5;
    public AudioClip Track6;
    public AudioClip Track7;
    public AudioClip Track8;

    public float MyVolume;

    GameObject MainCamera;

	// Use this for initialization
	void Start ()
    {
        MainCamera = GameObject.Find("Main Camera");
        // The object survives scene loads, but the camera reference does not, so Update searches
        // for the camera again whenever it is missing.
        DontDestroyOnLoad(gameObject);
        Play(Track1, 1f);
	}
	
	// Update is called once per frame
	void Update ()
    {

        // MusicVolume is a 0–100 percentage. For example, MyVolume 1 with MusicVolume 50 gives
        // 0.5.
        audio.volume = MyVolume * GlobalData_scr.MusicVolume / 100f;
        if (MainCamera != null)
        {
            // Keeps the music source at the camera's position.
            transform.position = MainCamera.transform.position;
        }
        else
        {
            MainCamera = GameObject.Find("Main Camera");
        }
	}

    public void Play(AudioClip Clip, float Volume)
    {
        //Only starts the clip if it is not already the current one
        if (audio.clip != Clip)
        {
            audio.clip = Clip;
            MyVolume = Volume;
            audio.Play();
        }
    }

    public void Stop()
    {
        audio.Stop();
    }
}
