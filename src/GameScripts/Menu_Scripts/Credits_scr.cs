using UnityEngine;

public class Credits_scr : MonoBehaviour {
	public Vector3 CameraScrolRate;
	private GameObject _camera;
	// Use this for initialization
	void Start () {
		_camera = GameObject.Find("Camera");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Runs after every Update. CameraScrolRate is in units per second.
		_camera.transform.position += CameraScrolRate * Time.deltaTime ;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu_Scene");
		}
	}
}
