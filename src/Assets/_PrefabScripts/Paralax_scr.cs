/*
 * Shifts a background layer by a percentage of each frame's camera movement to create parallax: at
 * rate 40, a camera move of 1 unit moves the layer 0.4, so it drifts 0.6 against the view.
 */
using UnityEngine;

public class Paralax_scr : MonoBehaviour
{
    public float ScrollRateX;
    public float ScrollRateY;
    public bool Randomize;

    private GameObject MainCamera;
    private Vector3 MainCameraOldPos;
    private Vector3 MainCameraDelta;

    void Start()
    {
        MainCamera = GameObject.Find("Main Camera");
        MainCameraOldPos = MainCamera.transform.position;

        // Integer Random.Range excludes its upper bound, so the random rate is 10 to 89.
        if (Randomize == true)
        {
            // same Scrollrate so player can always position himself in the middle of the parallax screen
            ScrollRateX = Random.Range(10, 90);
            ScrollRateY = ScrollRateX;
        }
    }

    void Update()
    {
        MainCameraDelta = MainCamera.transform.position - MainCameraOldPos;
        // The stored position is updated every frame, so only the newest movement is applied.
        MainCameraOldPos = MainCamera.transform.position;
        transform.position += new Vector3(ScrollRateX / 100 * MainCameraDelta.x, ScrollRateY / 100 * MainCameraDelta.y, 0);
    }
}
