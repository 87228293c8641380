/*
 * Drives the five-entry main menu from the keyboard, with entry 4 having no action. MenuPos is 1
 * to 5, or 0 when MainMenuMouse_scr clears it on mouse exit. UpdateMenu repaints every entry and
 * then highlights the selected one and moves the arrow.
 */
using UnityEngine;

public class MainMenu_scr : MonoBehaviour {

	/// <summary>
	/// 0 hides the arrow and highlights nothing; 1 to 5 are the entries from top to bottom.
	/// </summary>
	public int MenuPos = 1;
	/// <summary>
	/// The last real selection, restored when a key is pressed after the mouse cleared MenuPos.
	/// </summary>
	public int OMenuPos = 1;
	private GameObject Arrow;
	private GameObject txt_Story;
	private GameObject txt_Settings;
	private GameObject txt_Multiplayer;
	private GameObject txt_Credits;
	private GameObject txt_Exit;
	private float ArrowStartPosY;

	// Use this for initialization
	void Start () {

		Arrow = GameObject.Find("Arrow");
		txt_Story = GameObject.Find("txt_Story");
		txt_Settings =  GameObject.Find("txt_Settings");
		txt_Multiplayer = GameObject.Find("txt_Multiplayer");
		txt_Credits = GameObject.Find("txt_Credits");
		txt_Exit = GameObject.Find("txt_Exit");
		// Only the text is set here; borders and the arrow keep their scene look until UpdateMenu
		// first runs.
		txt_Story.GetComponent<TextMesh>().color = Color.black;
		ArrowStartPosY = Arrow.transform.position.y;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Restoring happens before the move checks, so the bounds are tested against the restored
		// value in the same frame.
		if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
		{
			if(MenuPos == 0)
			{
				MenuPos = OMenuPos;
			}
		}

	    if(Input.GetKeyDown(KeyCode.UpArrow) && MenuPos > 1)
		{
			MenuPos = MenuPos - 1;
			// OMenuPos moves in step with MenuPos, so a later mouse exit leaves the current entry
			// ready to restore.
			OMenuPos = OMenuPos - 1;
			UpdateMenu();
		}

		if(Input.GetKeyDown(KeyCode.DownArrow) && MenuPos < 5)
		{
			MenuPos = MenuPos + 1;
			OMenuPos = OMenuPos + 1;
			UpdateMenu();
		}

		if(Input.GetKeyDown(KeyCode.Return))
		{
			if(MenuPos == 1)
			{
				Application.LoadLevel("ChapterSelect_Scene");			
			}
			if(MenuPos == 2)
			{
				Application.LoadLevel("Settings_Scene");
			}
			if(MenuPos == 3)
			{
				Application.LoadLevel("ChapterSelect_Scene");
			}
			if(MenuPos == 4)
			{
			}
			if(MenuPos == 5)
			{
				// Saves before quitting.
				GlobalData_scr.Save();
				Application.Quit();
			}
		}
	}

	public void UpdateMenu()
	{
		//REFRESH
		Arrow.GetComponent<SpriteRenderer>().enabled = true;

		txt_Story.GetComponent<TextMesh>().color = Color.white;
		txt_Settings.GetComponent<TextMesh>().color = Color.white;
		txt_Multiplayer.GetComponent<TextMesh>().color = Color.white;
		txt_Credits.GetComponent<TextMesh>().color = Color.white;
		txt_Exit.GetComponent<TextMesh>().color = Color.white;

		txt_Story.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F,0.12941177F,0.12941177F);
		txt_Settings.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F,0.12941177F,0.12941177F);
		txt_Multiplayer.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F,0.12941177F,0.12941177F);
		txt_Credits.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F,0.12941177F,0.12941177F);
		txt_Exit.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0.0F,0.12941177F,0.12941177F);

		if(MenuPos == 0)
		{
			Arrow.GetComponent<SpriteRenderer>().enabled = false;
		}

		if(MenuPos == 1)
		{
			Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY, Arrow.transform.position.z);
			txt_Story.GetComponent<TextMesh>().color = Color.black;
			txt_Story.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1.0F,1.0F,1.0F);
		}

		if(MenuPos == 2)
		{
			// The arrow steps down one unit per entry, so Exit sits 4 units below ArrowStartPosY.
			Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 1, Arrow.transform.position.z);
			txt_Settings.GetComponent<TextMesh>().color = Color.black;
			txt_Settings.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1.0F,1.0F,1.0F);
		}

		if(MenuPos == 3)
		{
			Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 2, Arrow.transform.position.z);
			txt_Multiplayer.GetComponent<TextMesh>().color = Color.black;
			txt_Multiplayer.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1.0F,1.0F,1.0F);
		}

		if(MenuPos == 4)
		{
			Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 3, Arrow.transform.position.z);
			txt_Credits.GetComponent<TextMesh>().color = Color.black;
			txt_Credits.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1.0F,1.0F,1.0F);
		}

		if(MenuPos == 5)
		{
			Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 4, Arrow.transform.position.z);
			txt_Exit.GetComponent<TextMesh>().color = Color.black;
			txt_Exit.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(1.0F,1.0F,1.0F);
		}
	}
}
