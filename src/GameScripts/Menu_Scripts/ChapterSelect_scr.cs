/*
 * Keyboard controller and renderer for a two-page chapter menu. ScenePos picks the page (0 main, 1
 * chapter list) and MenuPos the highlighted entry, where 0 means none. Update turns Escape, arrow
 * and Enter presses into changes of these fields, or into scene loads and progress writes in
 * GlobalData_scr. UpdateMenu redraws the page from these fields, and ChapterSelectMouse_scr writes
 * the same public fields and calls it too. A page switch is two redraws: one with MenuPos 0 to
 * clear the old page, then one with the new page and entry.
 */
using UnityEngine;

public class ChapterSelect_scr : MonoBehaviour {
	public int MenuPos;
	/// <summary>
	/// Last entry picked by the mouse; the first arrow press restores it while MenuPos is 0.
	/// </summary>
	public int OMenuPos;
	public int ScenePos = 0;
	private GameObject Arrow;
	private GameObject Arrow2;
	private GameObject ChapterMenu;
	private GameObject txt_Continue;
	private GameObject txt_NewGame;
	private GameObject txt_ChapterSelect;
	private GameObject txt_Back;
	private GameObject OpacityFilter1;
	private GameObject OpacityFilter2;
	private float ArrowStartPosY;
	private float Arrow2StartPosY;
	/// <summary>
	/// Lowest entry Up can reach on the main page: 2 when there is no level to continue, otherwise
	/// 1.
	/// </summary>
	private int Min;
	private int Max;
	
	// Use this for initialization
	void Start () {
		// CurrentLevel 0 is read as no progress, so Continue (entry 1) is skipped and New Game
		// starts selected.
		if(GlobalData_scr.CurrentLevel == 0)
		{
			MenuPos = 2;
			Min = 2;
		}
		else
		{
			MenuPos = 1;
			Min = 1;
		}
		
		// GameObject.Find only returns active objects, so these lookups run before ChapterMenu is
		// deactivated below, and UpdateMenu depends on all of them being filled.
		OpacityFilter1 = GameObject.Find("OpacityFilter1");
		OpacityFilter2 = GameObject.Find("OpacityFilter2");
		Arrow = GameObject.Find("Arrow");
		Arrow2 = GameObject.Find("Arrow2");
		ChapterMenu = GameObject.Find("ChapterMenu");
		txt_Continue = GameObject.Find("txt_Continue");
		txt_NewGame = GameObject.Find("txt_NewGame");
		txt_ChapterSelect = GameObject.Find("txt_ChapterSelect");
		txt_Back = GameObject.Find("txt_Back");
		
		// Starting heights taken from the scene layout; UpdateMenu places each arrow one world
		// unit lower for every entry below the first.
		ArrowStartPosY = Arrow.transform.position.y;
		Arrow2StartPosY = Arrow2.transform.position.y;
		
		ChapterMenu.SetActive(false);
		UpdateMenu();
	}
	
	// Update is called once per frame
	void Update () {
		// On the chapter page Escape goes back to the main page with Chapter Select (entry 3)
		// highlighted; on the main page it loads the main menu.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(ScenePos == 0)
			{
				Application.LoadLevel("MainMenu_Scene");
			}
			else
			{
				MenuPos = 0;
				UpdateMenu();
				MenuPos = 3;
				ScenePos = 0;
				UpdateMenu();
			}
		}
		
		
		
		if(ScenePos == 0)
		{
			if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
			{
				// After the mouse leaves, MenuPos is 0. The first arrow press restores the mouse's
				// last entry and then moves from it in the same frame: OMenuPos 3 with Down gives
				// 4.
				if(MenuPos == 0)
				{
					MenuPos = OMenuPos;
				}
			}
			
			// Main-page entries run from Min to 4.
			if(Input.GetKeyDown(KeyCode.UpArrow) && MenuPos > Min)
			{
				MenuPos --;
				UpdateMenu();
			}
			
			if(Input.GetKeyDown(KeyCode.DownArrow) && MenuPos < 4)
			{
				MenuPos ++;
				UpdateMenu();	
			}
		}
		else
		{
			// Chapter-page entries run from 1 to 6 (five chapters and Back). From MenuPos 0, Down
			// selects entry 1 and Up does nothing.
			if(Input.GetKeyDown(KeyCode.UpArrow) && MenuPos > 1)
			{
				MenuPos --;
				UpdateMenu();
			}
			
			if(Input.GetKeyDown(KeyCode.DownArrow) && MenuPos < 6)
			{
				MenuPos ++;
				UpdateMenu();	
			}		
		}
		
		if(Input.GetKeyDown(KeyCode.Return))
		{
			if(ScenePos == 0)
			{
				if(MenuPos == 1)
				{
					// Only the branch equal to UnlockedChapter runs, loading that chapter's level
					// name at index UnlockedLevel; with UnlockedChapter outside 1 to 5 Enter does
					// nothing here.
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
				
				if(MenuPos == 2)
				{
					// New Game overwrites progress with chapter 1, level 1 and saves it before
					// loading entry 1 of CH1LevelNames.
					GlobalData_scr.CurrentChapter = 1;
					GlobalData_scr.CurrentLevel = 1;
					GlobalData_scr.UnlockedChapter = 1;
					GlobalData_scr.UnlockedLevel = 1;
					GlobalData_scr.Save();
					Application.LoadLevel(GlobalData_scr.CH1LevelNames[1]);
				}
				
				// Opens the chapter page on entry 1; the else-if below keeps this same Enter press
				// from also being handled as a chapter-page choice.
				if(MenuPos == 3)
				{
					MenuPos = 0;
					UpdateMenu();
					MenuPos = 1;
					ScenePos = 1;
					UpdateMenu();
				}
				
				if(MenuPos == 4)
				{
					Application.LoadLevel("MainMenu_Scene");
				}
			}
			else if(ScenePos == 1)
				{
					if(MenuPos == 1)
					{
						Application.LoadLevel("LevelSelect1_Scene");
						GlobalData_scr.CurrentChapter = 1;
					}
					
					if(MenuPos == 2)
					{
						Application.LoadLevel("LevelSelect2_Scene");
						GlobalData_scr.CurrentChapter = 2;
					}
					
					if(MenuPos == 3)
					{
						Application.LoadLevel("LevelSelect3_Scene");
						GlobalData_scr.CurrentChapter = 3;
					}
					
					if(MenuPos == 4)
					{
						Application.LoadLevel("LevelSelect4_Scene");
						GlobalData_scr.CurrentChapter = 4;
					}
					
					if(MenuPos == 5)
					{
						Application.LoadLevel("LevelSelect5_Scene");
						GlobalData_scr.CurrentChapter = 5;
					}
					
					if(MenuPos == 6)
					{
						// Returns to entry 3 on the main page, whereas the mouse's Back leaves
						// MenuPos at 0.
						MenuPos = 0;
						UpdateMenu();
						MenuPos = 3;
						ScenePos = 0;
						UpdateMenu();
					}
				}
		}
	}
	
	/// <summary>
	/// Redraws the page chosen by ScenePos. It first resets every entry to white text with a dark
	/// border and shows that page's arrow. For the selected MenuPos it then moves the arrow and
	/// inverts that entry to black text on a white border. MenuPos 0 hides the arrow instead.
	/// </summary>
	public void UpdateMenu()
	{		
		if(ScenePos == 0)
		{
			// With no progress, Continue is left untouched and never reset to white.
			if(GlobalData_scr.CurrentLevel == 0)
			{
			}
			else
			{
				txt_Continue.GetComponent<TextMesh>().color = Color.white;
				txt_Continue.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			}
	
			txt_NewGame.GetComponent<TextMesh>().color = Color.white;
			txt_ChapterSelect.GetComponent<TextMesh>().color = Color.white;
			txt_Back.GetComponent<TextMesh>().color = Color.white;
			Arrow.GetComponent<SpriteRenderer>().enabled = true;
			OpacityFilter1.SetActive(true);
			OpacityFilter2.SetActive(false);
	
			
			txt_NewGame.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			txt_ChapterSelect.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			txt_Back.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
	
			if(MenuPos == 0)
			{
				Arrow.GetComponent<SpriteRenderer>().enabled = false;
				OpacityFilter1.SetActive(false);
			}
			
			if(MenuPos == 1)
			{
				// Only entry 3 shows ChapterMenu and OpacityFilter1; the other main-page entries
				// hide them. The chapter page never touches ChapterMenu, so it stays shown from
				// the entry-3 highlight that comes before opening that page.
				ChapterMenu.SetActive(false);
				OpacityFilter1.SetActive(false);
				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY, Arrow.transform.position.z);
				txt_Continue.GetComponent<TextMesh>().color = Color.black;
				txt_Continue.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}
			
			if(MenuPos == 2)
			{
				ChapterMenu.SetActive(false);
				OpacityFilter1.SetActive(false);
				// Arrow y is ArrowStartPosY minus (MenuPos - 1), so entry 2 sits one unit below
				// entry 1.
				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 1 , Arrow.transform.position.z);
				txt_NewGame.GetComponent<TextMesh>().color = Color.black;
				txt_NewGame.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}
			
			if(MenuPos == 3)
			{
				ChapterMenu.SetActive(true);
				OpacityFilter1.SetActive(true);
				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY  - 2, Arrow.transform.position.z);
				txt_ChapterSelect.GetComponent<TextMesh>().color = Color.black;
				txt_ChapterSelect.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}	
			
			// Any value from 4 up is drawn as Back.
			if(MenuPos >= 4)
			{
				ChapterMenu.SetActive(false);
				OpacityFilter1.SetActive(false);
				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY  - 3, Arrow.transform.position.z);
				txt_Back.GetComponent<TextMesh>().color = Color.black;
				txt_Back.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}	
		}
		// UpdateMenu never changes ScenePos, so only one of the two page blocks runs per call.
		if(ScenePos == 1)
		{
			// These items are looked up by name on every call, so they must be active whenever
			// ScenePos is 1.
			GameObject.Find("txt_Chapter1").GetComponent<TextMesh>().color = Color.white;
			GameObject.Find("txt_Chapter2").GetComponent<TextMesh>().color = Color.white;
			GameObject.Find("txt_Chapter3").GetComponent<TextMesh>().color = Color.white;
			GameObject.Find("txt_Chapter4").GetComponent<TextMesh>().color = Color.white;
			GameObject.Find("txt_Chapter5").GetComponent<TextMesh>().color = Color.white;
			GameObject.Find("txt_Back2").GetComponent<TextMesh>().color = Color.white;
			Arrow2.GetComponent<SpriteRenderer>().enabled = true;
			OpacityFilter1.SetActive(false);
			OpacityFilter2.SetActive(true);
			
			GameObject.Find("txt_Chapter1").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			GameObject.Find("txt_Chapter2").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			GameObject.Find("txt_Chapter3").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			GameObject.Find("txt_Chapter4").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			GameObject.Find("txt_Chapter5").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);
			GameObject.Find("txt_Back2").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0,33/255f,33/255f);          
	
			if(MenuPos == 0)
			{
				Arrow2.GetComponent<SpriteRenderer>().enabled = false;
			}
			
			if(MenuPos == 1)
			{
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY, Arrow2.transform.position.z);
				GameObject.Find("txt_Chapter1").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Chapter1").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}
			
			if(MenuPos == 2)
			{
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 1 , Arrow2.transform.position.z);
				GameObject.Find("txt_Chapter2").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Chapter2").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}
			
			if(MenuPos == 3)
			{
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY  - 2, Arrow2.transform.position.z);
				GameObject.Find("txt_Chapter3").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Chapter3").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}	
			
			if(MenuPos == 4)
			{
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 3  , Arrow2.transform.position.z);
				GameObject.Find("txt_Chapter4").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Chapter4").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}

			if(MenuPos == 5)
			{
				// Entry 5 sits at Arrow2StartPosY - 4, following the same one-unit step.
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 4  , Arrow2.transform.position.z);
				GameObject.Find("txt_Chapter5").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Chapter5").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}
			
			if(MenuPos == 6)
			{
				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 5  , Arrow2.transform.position.z);
				GameObject.Find("txt_Back2").GetComponent<TextMesh>().color = Color.black;
				GameObject.Find("txt_Back2").transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1,1,1);
			}			
		}
	}
}
