using UnityEngine;

public class OBLELOR_FadeScreen_scr : MonoBehaviour {

	public Color ScreenOverlayColor = new Color(0F, 0F, 0F, 0F);
	private Color FadeStartColor;
	private Color FadeTargetColor;
	private float FadeTime;
	private float FadeTimer;
	private bool IsFading;

	// Update is called once per frame
	void Update () {
		//Fade frame by frame until the target is reached
		if(IsFading)
		{
			FadeTimer += Time.deltaTime;
			ScreenOverlayColor = Color.Lerp(FadeStartColor, FadeTargetColor, FadeTimer / FadeTime);
			if(FadeTimer >= FadeTime)
			{
				IsFading = false;
			}
		}
	}

	void OnGUI () {
		//Overlay stretched over the whole screen
		GUI.color = ScreenOverlayColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}

	public void SetScreenOverlayColor(Color OverlayColor)
	{
		ScreenOverlayColor = OverlayColor;
		IsFading = false;
	}

	public void StartFade(Color TargetColor, float Seconds)
	{
		FadeStartColor = ScreenOverlayColor;
		FadeTargetColor = TargetColor;
		FadeTime = Seconds;
		FadeTimer = 0;
		IsFading = true;
	}
}
