/*
 * Runs the in-level pause menu. Start caches the PauseMenu children, hides the menu and fades the
 * level in from opaque black over half a second. Update toggles IsGamePaused on Escape. While
 * paused, the arrow keys move MenuPos over three entries and Return acts on it: 1 closes the menu,
 * 2 reloads the current scene, and 3 loads the current chapter's level select and saves.
 * UpdateMenu repaints all three entries and then highlights the one MenuPos names. ShowPauseMenu
 * and HidePauseMenu switch the renderers, borders and cursor together.
 */
using UnityEngine;

public class InGameUI_scr : MonoBehaviour {

	private GameObject txt_Resume;
	private GameObject txt_Restart;
	private GameObject txt_Exit;
	private GameObject Arrow;
	private GameObject PauseMenu;
	private int framecount;
	/// <summary>
	/// Local y of Arrow read once in Start; UpdateMenu places the arrow relative to it, one unit
	/// lower per entry.
	/// </summary>
	private float ArrowStartPos;
	/// <summary>
	/// Selected entry, 1 to 3; 0 means nothing is selected, and the next Up or Down press then
	/// restores OMenuPos.
	/// </summary>
	public int MenuPos = 1;
	/// <summary>
	/// Read only when MenuPos is 0; this class never assigns it after its initializer.
	/// </summary>
	public int OMenuPos = 1;
	public bool IsGamePaused;

	// Use this for initialization
	void Start () {

		PauseMenu = GameObject.Find("PauseMenu");
		// Each name must exist under PauseMenu, or FindChild returns null and the .gameObject
		// access throws.
		txt_Resume = PauseMenu.transform.FindChild("txt_Resume").gameObject;
		txt_Restart = PauseMenu.transform.FindChild("txt_Restart").gameObject;
		txt_Exit = PauseMenu.transform.FindChild("txt_Exit").gameObject;
		Arrow = PauseMenu.transform.FindChild("Arrow").gameObject;
		ArrowStartPos = Arrow.transform.localPosition.y;
		IsGamePaused = false;
		// Hidden at start so the level opens unpaused with the cursor hidden.
		HidePauseMenu();
		
		// The overlay is made opaque black first, then StartFade is given transparent black and
		// 0.5, so the level opens from black.
		GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().SetScreenOverlayColor(new Color(0F, 0F, 0F, 1F));
		GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().StartFade(new Color(0F, 0F, 0F, 0F), 0.5F);

	}
	
	// Update is called once per frame
	void Update () {

		// Opening resets MenuPos to 1 and calls UpdateMenu, because the highlight left from the
		// last time the menu was open may still mark another entry.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(IsGamePaused == false)
			{
				MenuPos = 1;
				IsGamePaused = true;
				ShowPauseMenu();
				UpdateMenu();
			}else if(IsGamePaused == true)
			{
				IsGamePaused = false;
				HidePauseMenu();
			}
		}
		
		if(IsGamePaused == true)
		{

			if(Input.GetKeyDown(KeyCode.Return))
			{
				if(MenuPos == 1)
				{
					IsGamePaused = false;
					HidePauseMenu();
				}
				if(MenuPos == 2)
				{
					// Reloading the scene by its own name restarts the level.
					Application.LoadLevel(Application.loadedLevelName);
				}
				if(MenuPos == 3)
				{ 
					// The scene name comes from the chapter number; for example, chapter 2 gives
					// "LevelSelect2_Scene".
					Application.LoadLevel("LevelSelect" + GlobalData_scr.CurrentChapter + "_Scene");
					GlobalData_scr.Save();
				}
			}
			
			// Restoring runs before the move checks below in the same frame; with OMenuPos 2, a
			// Down press restores 2 and then moves to 3.
			if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
			{
				if(MenuPos == 0)
				{
					MenuPos = OMenuPos;
				}
			}
			
			// MenuPos is kept in the range 1 to 3; Up on entry 1 or Down on entry 3 does nothing.
			if(Input.GetKeyDown(KeyCode.UpArrow) && MenuPos > 1)
			{
				MenuPos = MenuPos - 1;
				UpdateMenu();
			}
			
			if(Input.GetKeyDown(KeyCode.DownArrow) && MenuPos < 3)
			{
				MenuPos = MenuPos + 1;
				UpdateMenu();
			}
		}
	}

	public void UpdateMenu()
	{

		// All entries are reset to the unselected look first, so at most one ends up highlighted;
		// with MenuPos 0, none is and the arrow stays where it was.
		txt_Resume.GetComponent<TextMesh>().color = Color.white;
		txt_Exit.GetComponent<TextMesh>().color = Color.white;
		txt_Restart.GetComponent<TextMesh>().color = Color.white;

		txt_Resume.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F, 0.12941177f, 0.12941177f);
		txt_Exit.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F, 0.12941177f, 0.12941177f);
		txt_Restart.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F, 0.12941177f, 0.12941177f);

		if(MenuPos == 1 )
		{
			txt_Resume.GetComponent<TextMesh>().color = Color.black;
			txt_Resume.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = Color.white;

			Arrow.transform.localPosition = new Vector3(Arrow.transform.localPosition.x, ArrowStartPos, Arrow.transform.localPosition.z);
			
		}

		if(MenuPos == 2 )
		{
			txt_Restart.GetComponent<TextMesh>().color = Color.black;
			txt_Restart.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = Color.white;

			
			// The arrow sits MenuPos - 1 units below the first entry; with ArrowStartPos 1.5,
			// entry 2 is at 0.5 and entry 3 at -0.5.
			Arrow.transform.localPosition = new Vector3(Arrow.transform.localPosition.x, ArrowStartPos - (MenuPos - 1), Arrow.transform.localPosition.z);
			
		}
		
		if(MenuPos == 3 )
		{
			txt_Exit.GetComponent<TextMesh>().color = Color.black;
			txt_Exit.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = Color.white;
			
			Arrow.transform.localPosition = new Vector3(Arrow.transform.localPosition.x, ArrowStartPos - (MenuPos - 1), Arrow.transform.localPosition.z);
		}

	}

	public void ShowPauseMenu()
	{
		PauseMenu.transform.FindChild("Arrow").GetComponent<SpriteRenderer>().enabled = true;
		PauseMenu.transform.FindChild("Background").GetComponent<SpriteRenderer>().enabled = true;
		PauseMenu.transform.FindChild("txt_Header").GetComponent<MeshRenderer>().enabled = true;
		PauseMenu.transform.FindChild("txt_Resume").GetComponent<MeshRenderer>().enabled = true;
		PauseMenu.transform.FindChild("txt_Restart").GetComponent<MeshRenderer>().enabled = true;
		PauseMenu.transform.FindChild("txt_Exit").GetComponent<MeshRenderer>().enabled = true;
		// Borders are switched with SetActive, while the text and sprites only have their
		// renderers toggled.
		PauseMenu.transform.FindChild("txt_Resume").FindChild("Border").gameObject.SetActive(true);
		PauseMenu.transform.FindChild("txt_Restart").FindChild("Border").gameObject.SetActive(true);
		PauseMenu.transform.FindChild("txt_Exit").FindChild("Border").gameObject.SetActive(true);

		// The cursor is shown only while the menu is open and hidden again by HidePauseMenu.
		Screen.showCursor = true;

	}

	public void HidePauseMenu()
	{
		PauseMenu.transform.FindChild("Arrow").GetComponent<SpriteRenderer>().enabled = false;
		PauseMenu.transform.FindChild("Background").GetComponent<SpriteRenderer>().enabled = false;
		PauseMenu.transform.FindChild("txt_Header").GetComponent<MeshRenderer>().enabled = false;
		PauseMenu.transform.FindChild("txt_Resume").GetComponent<MeshRenderer>().enabled = false;
		PauseMenu.transform.FindChild("txt_Restart").GetComponent<MeshRenderer>().enabled = false;
		PauseMenu.transform.FindChild("txt_Exit").GetComponent<MeshRenderer>().enabled = false;
		PauseMenu.transform.FindChild("txt_Resume").FindChild("Border").gameObject.SetActive(false);
		PauseMenu.transform.FindChild("txt_Restart").FindChild("Border").gameObject.SetActive(false);
		PauseMenu.transform.FindChild("txt_Exit").FindChild("Border").gameObject.SetActive(false);

		Screen.showCursor = false;

	}

}
