/*
 * Keeps a world-space object fixed relative to the camera while the camera zooms. Start records
 * the object's and the camera's positions and the orthographic size as full zoom. Update scales
 * both the object and its offset from the camera by current size over that size, and can pin z.
 */
using UnityEngine;

public class OBLELOR_GUIObject_scr : MonoBehaviour 
{	
	public Vector3 StartPos;
	public Vector3 CamStartPos;
	public GameObject _camera;
	public Vector3	Offset;
	public bool LockZAxis = true;
	
	private float MaxZoom;
	private  Vector3 StartScale;
	private  float Z_Axis;
	
	// Use this for initialization
	void Start () 
	{
		StartScale = transform.localScale;
		
		if(_camera == null)
		{
			_camera = GameObject.Find("Main Camera");	
		}
		
		Z_Axis = transform.position.z;
		
		MaxZoom = Camera.main.orthographicSize;
		
		StartPos = transform.position;
		CamStartPos = _camera.transform.position;
		
		CalculateOffset();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// E.g. a size of 5 against a start of 10 halves both the scale and the distance from the
		// camera.
		transform.localScale = StartScale * Camera.main.orthographicSize/MaxZoom;
		transform.position = _camera.transform.position - (Offset * Camera.main.orthographicSize/MaxZoom);
		
			if(LockZAxis)
			transform.position = new Vector3(transform.position.x,transform.position.y,Z_Axis);
			
	}
	
	/// <summary>
	/// Derived from StartPos and CamStartPos; Start calls it after setting both.
	/// </summary>
	public void CalculateOffset()
	{
		Offset = CamStartPos - StartPos;
	}
}
