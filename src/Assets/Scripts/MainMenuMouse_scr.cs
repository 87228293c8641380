/*
 * Sits on one main menu entry with its MenuID. Hovering makes that entry the selection in
 * GO_SYSTEM's MainMenu_scr. Leaving clears MenuPos to 0 but keeps OMenuPos for the keyboard.
 * Clicking runs the selected entry's action.
 */
using UnityEngine;

public class MainMenuMouse_scr : MonoBehaviour {

	public int MenuID;
	private GameObject GO_SYSTEM;
	// Use this for initialization
	void Start () {
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	
	}

	void OnMouseEnter()
	{
		GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos = MenuID;
		GO_SYSTEM.GetComponent<MainMenu_scr>().OMenuPos = MenuID;
		GO_SYSTEM.GetComponent<MainMenu_scr>().UpdateMenu();
	}
	void OnMouseExit()
	{
		GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos = 0;
		GO_SYSTEM.GetComponent<MainMenu_scr>().UpdateMenu();
	}
	
	/// <summary>
	/// Acts on MenuPos rather than MenuID. IDs 1 and 3 both open chapter select, 4 does nothing,
	/// and 5 saves and quits.
	/// </summary>
	void OnMouseDown()
	{
		if(GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos == 1)
		{
			Application.LoadLevel("ChapterSelect_Scene");			
		}

		if(GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos == 2)
		{
			Application.LoadLevel("Settings_Scene");
		}

		if(GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos == 3)
		{
			Application.LoadLevel("ChapterSelect_Scene");
		}
		
		
		if(GO_SYSTEM.GetComponent<MainMenu_scr>().MenuPos == 5)
		{
				GlobalData_scr.Save();
				Application.Quit();
		}	
	}
}
