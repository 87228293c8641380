/*
 * Mouse front end for the chapter-select menu. Each item holds the page (SceneID) and the entry
 * (MenuID) it stands for. On hover, exit and click it writes to the ChapterSelect_scr component on
 * GO_SYSTEM, then calls that component's UpdateMenu to redraw. Clicks repeat the Enter-key actions
 * of ChapterSelect_scr for its current ScenePos and MenuPos.
 */
using UnityEngine;

public class ChapterSelectMouse_scr : MonoBehaviour {
	GameObject GO_SYSTEM;
	public int MenuID;
	public int SceneID;
	
	// Use this for initialization
	void Start () 
	{
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	void OnMouseEnter()
	{
		// Items belonging to the page that is not currently showing are ignored.
		if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos == SceneID)
		{
			GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = MenuID;
			// OMenuPos keeps this entry, so an arrow key pressed after the mouse leaves resumes
			// from it.
			GO_SYSTEM.GetComponent<ChapterSelect_scr>().OMenuPos = MenuID;
			GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
		}
		
	}
	
	void OnMouseExit()
	{
		if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos == SceneID)
		{
			// Zero selects nothing, and UpdateMenu then hides the arrow; OMenuPos is left as the
			// last hovered entry.
			GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = 0;
			GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
		}
	}
	
	/// <summary>
	/// This uses the menu's MenuPos, not this item's MenuID, so the click acts on whichever entry
	/// is selected, normally the one this item's hover just set.
	/// </summary>
	void OnMouseDown()
	{
		if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos == 0)
		{
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 1)
			{
				// Only the branch equal to UnlockedChapter runs, loading that chapter's level name
				// at index UnlockedLevel; with UnlockedChapter outside 1 to 5 nothing loads.
				if(GlobalData_scr.UnlockedChapter == 1 )
				{
					Application.LoadLevel(GlobalData_scr.CH1LevelNames[GlobalData_scr.UnlockedLevel]);
					GlobalData_scr.CurrentChapter = 1;
				}

				if(GlobalData_scr.UnlockedChapter == 2 )
				{
					Application.LoadLevel(GlobalData_scr.CH2LevelNames[GlobalData_scr.UnlockedLevel]);
					GlobalData_scr.CurrentChapter = 2;
				}

				if(GlobalData_scr.UnlockedChapter == 3 )
				{
					Application.LoadLevel(GlobalData_scr.CH3LevelNames[GlobalData_scr.UnlockedLevel]);
					GlobalData_scr.CurrentChapter = 3;
				}

				if(GlobalData_scr.UnlockedChapter == 4 )
				{
					Application.LoadLevel(GlobalData_scr.CH4LevelNames[GlobalData_scr.UnlockedLevel]);
					GlobalData_scr.CurrentChapter = 4;
				}

				if(GlobalData_scr.UnlockedChapter == 5 )
				{
					Application.LoadLevel(GlobalData_scr.CH5LevelNames[GlobalData_scr.UnlockedLevel]);
					GlobalData_scr.CurrentChapter = 5;
				}
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 2)
			{
				GlobalData_scr.CurrentChapter = 1;
				GlobalData_scr.CurrentLevel = 1;
				GlobalData_scr.UnlockedChapter = 1;
				GlobalData_scr.UnlockedLevel = 1;
				GlobalData_scr.Save();
				Application.LoadLevel(GlobalData_scr.CH1LevelNames[1]);
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 3)
			{
				// First clear the main page's highlight, then open the chapter page on entry 1;
				// because the chapter-page branch is an else-if, this click is not also handled
				// there.
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = 1;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos = 1;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 4)
			{
				Application.LoadLevel("MainMenu_Scene");
			}
		}
		else if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos == 1)
		{
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 1)
			{
				Application.LoadLevel("LevelSelect1_Scene");
				GlobalData_scr.CurrentChapter = 1;
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 2)
			{
				Application.LoadLevel("LevelSelect2_Scene");
				GlobalData_scr.CurrentChapter = 2;
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 3)
			{
				Application.LoadLevel("LevelSelect3_Scene");
				GlobalData_scr.CurrentChapter = 3;
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 4)
			{
				Application.LoadLevel("LevelSelect4_Scene");
				GlobalData_scr.CurrentChapter = 4;
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 5)
			{
				Application.LoadLevel("LevelSelect5_Scene");
				GlobalData_scr.CurrentChapter = 5;
			}
			
			if(GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos == 6)
			{
				// Clears the chapter page's highlight and returns to the main page with nothing
				// selected.
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().ScenePos = 0;
				GO_SYSTEM.GetComponent<ChapterSelect_scr>().UpdateMenu();
			}
		}
		
	}
}
