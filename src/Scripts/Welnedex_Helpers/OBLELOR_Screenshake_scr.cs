using UnityEngine;

public class OBLELOR_Screenshake_scr : MonoBehaviour {

	public int ShakeFrames;
	public float ShakeStrength;
	private Vector3 ShakeAxis;
	private Vector3 Offset;

	// Update is called once per frame
	void Update () {
		//Take back last frame's offset before the camera moves
		transform.position -= Offset;
		Offset = Vector3.zero;
	}

	void LateUpdate () {
		//Random offset for each frame of the shake
		if(ShakeFrames > 0)
		{
			Offset = new Vector3(Random.Range(-ShakeStrength, ShakeStrength) * ShakeAxis.x, Random.Range(-ShakeStrength, ShakeStrength) * ShakeAxis.y, Random.Range(-ShakeStrength, ShakeStrength) * ShakeAxis.z);
			transform.position += Offset;
			ShakeFrames--;
		}
	}

	public void Shake(int Frames, float Strength, float X, float Y, float Z)
	{
		ShakeFrames = Frames;
		ShakeStrength = Strength;
		ShakeAxis = new Vector3(X, Y, Z);
	}
}
