using UnityEngine;

public class LayerBlurEffect_scr : MonoBehaviour {

    public float BlurIntensity = 1.0f;

	// Use this for initialization
	void Start () {
	// Adds 100 to each axis once, on top of the scale set in the scene.
	transform.localScale += new Vector3 (100, 100, 100);
        if (!GetComponent<MeshRenderer>().enabled) {
            GetComponent<MeshRenderer>().enabled = true;
        }
        renderer.material.SetFloat("_blurSizeXY", BlurIntensity);
	}
	
	// Update is called once per frame
	void Update () {

        // Sent every frame so changes to BlurIntensity show immediately.
        renderer.material.SetFloat("_blurSizeXY", BlurIntensity);
	}
}
