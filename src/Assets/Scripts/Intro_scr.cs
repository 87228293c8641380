/*
 * Fades the intro in from black over two seconds, then waits for input. R clears HasRun and quits,
 * so Initialization resets the saved data on the next launch. Return or a left click starts the
 * game or opens the main menu.
 */
using UnityEngine;

public class Intro_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().SetScreenOverlayColor(new Color(0F, 0F, 0F, 1F));
		GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().StartFade(new Color(0F, 0F, 0F, 0F), 2F);

	}
	
	// Update is called once per frame
	void Update () {
	

		if(Input.GetKeyDown(KeyCode.R))
		{
			PlayerPrefs.SetInt("HasRun",0);
			Application.Quit();
		}

		if(Input.GetKeyDown(KeyCode.Return))
		{
			// With no recorded level, the player starts at chapter 1, level 1; level names are
			// indexed from 1. The mouse branch below repeats this.
			if(GlobalData_scr.CurrentLevel == 0)
			{
				GlobalData_scr.CurrentLevel = 1;
				GlobalData_scr.CurrentChapter = 1;
				Application.LoadLevel(GlobalData_scr.CH1LevelNames[1]);

			}else{
				Application.LoadLevel("MainMenu_Scene");
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			if(GlobalData_scr.CurrentLevel == 0)
			{
				GlobalData_scr.CurrentLevel = 1;
				GlobalData_scr.CurrentChapter = 1;
				Application.LoadLevel(GlobalData_scr.CH1LevelNames[1]);

			}else{
				Application.LoadLevel("MainMenu_Scene");
			}

		}

	}
}
