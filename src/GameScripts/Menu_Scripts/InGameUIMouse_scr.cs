/*
 * Mouse handler for one pause-menu entry. Hover selects MenuID in the InGameUI_scr on GO_SYSTEM
 * and moves the arrow's StartPos to this item's height. Exit clears the selection. A click resumes
 * for entry 1, reloads the current scene for entry 2, or loads the main menu for entry 3.
 */
using UnityEngine;

public class InGameUIMouse_scr : MonoBehaviour {
	GameObject GO_SYSTEM;
	GameObject Arrow;
	public int MenuID;
	
	//arrow positions
	float startposY;
	
	// Use this for initialization
	void Start () {
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
		Arrow = GameObject.Find("Arrow");
		
		// Recorded once in Start; hover aligns the arrow to this y, so later movement of the item
		// is not reflected.
		startposY = transform.position.y;
	}
	
	void OnMouseEnter()
	{
		GO_SYSTEM.GetComponent<InGameUI_scr>().MenuPos = MenuID;
		GO_SYSTEM.GetComponent<InGameUI_scr>().OMenuPos = MenuID;
		GO_SYSTEM.GetComponent<InGameUI_scr>().UpdateMenu();
		Arrow.GetComponent<OBLELOR_GUIObject_scr>().StartPos = new Vector3(Arrow.GetComponent<OBLELOR_GUIObject_scr>().StartPos.x, startposY, Arrow.GetComponent<OBLELOR_GUIObject_scr>().StartPos.z);
		Arrow.GetComponent<OBLELOR_GUIObject_scr>().CalculateOffset();
	}
	
	void OnMouseExit()
	{
		GO_SYSTEM.GetComponent<InGameUI_scr>().MenuPos = 0;
		GO_SYSTEM.GetComponent<InGameUI_scr>().UpdateMenu();
	}
	
	void OnMouseDown()
	{
			if(GO_SYSTEM.GetComponent<InGameUI_scr>().MenuPos == 1)
			{
				GO_SYSTEM.GetComponent<InGameUI_scr>().IsGamePaused = false;
				GO_SYSTEM.GetComponent<InGameUI_scr>().HidePauseMenu();
			}
			if(GO_SYSTEM.GetComponent<InGameUI_scr>().MenuPos == 2)
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GO_SYSTEM.GetComponent<InGameUI_scr>().MenuPos == 3)
			{
				Application.LoadLevel("MainMenu_Scene");
			}
	}
}
