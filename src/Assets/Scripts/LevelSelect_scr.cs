/*
 * Shows the current chapter's levels as a row of icons, with slot 0 returning to chapter select
 * and slots 1 to 10 as levels. Start finds the icons, picks the starting slot and works out how
 * many slots are unlocked. Update eases the portrait strip toward the target UpdateMenu sets. It
 * moves MenuPos on key presses, held keys and the scroll wheel, and on Return loads the chosen
 * level.
 */
using UnityEngine;

public class LevelSelect_scr : MonoBehaviour {

	public Sprite SpriteSelected;
	public Sprite SpriteUnlocked;
	public Sprite SpriteLocked;
	public int MenuPos;
	/// <summary>
	/// Fixed at 20, so NumberOfLevels must not exceed 20.
	/// </summary>
	private GameObject[] LevelSelectObjects = new GameObject[20];
	private GameObject Arrow;
	private GameObject txt_LevelNumber;
	private GameObject LevelPortraitsCollection;
	/// <summary>
	/// Count of selectable slots, slot 0 included; MenuPos stays within 0 to UnlockedLevels - 1.
	/// </summary>
	public int UnlockedLevels = 1;
	/// <summary>
	/// Slot 0 plus levels 1 to 10.
	/// </summary>
	public int NumberOfLevels = 11;
	private float ArrowStartPosX;
	private float timer;

	private Vector3 LevelPortraitsAbsPos = new Vector3(0.0F,0.0F,0.0F);
	
	// Use this for initialization
	void Start () {

		Arrow = GameObject.Find("Arrow");
		ArrowStartPosX = Arrow.transform.position.x;
		txt_LevelNumber = GameObject.Find("txt_LevelNumber");
		LevelPortraitsCollection = GameObject.Find("LevelPortraitsCollection");

		for(int i = 0; i < NumberOfLevels; i++)
		{
			LevelSelectObjects[i] = GameObject.Find("LevelSelectObject_" + i);
		}


		if(GlobalData_scr.CurrentLevel > 0)
		{
			// Reopens on the last level played.
			MenuPos = GlobalData_scr.CurrentLevel;
		}else{
			MenuPos = 1;
		}
		// An earlier chapter has all 11 slots open. The current chapter opens UnlockedLevel + 1
		// slots, so UnlockedLevel 3 allows slots 0 to 3. A later chapter opens only slot 0, with
		// the cursor on it.
		if(GlobalData_scr.CurrentChapter <  GlobalData_scr.UnlockedChapter)
		{
			UnlockedLevels = 11;
		}
		if(GlobalData_scr.CurrentChapter ==  GlobalData_scr.UnlockedChapter)
		{
			UnlockedLevels = GlobalData_scr.UnlockedLevel + 1;
		}
		if(GlobalData_scr.CurrentChapter >  GlobalData_scr.UnlockedChapter)
		{
			UnlockedLevels = 1;
			MenuPos = 0;
		}

		UpdateMenu();

	}
	
	// Update is called once per frame
	void Update () {

		// The strip covers a share of 10 * deltaTime of the remaining distance each frame, about
		// one sixth at 60 frames per second.
		LevelPortraitsCollection.transform.position = Vector3.Lerp(LevelPortraitsCollection.transform.position, LevelPortraitsAbsPos, 10 * Time.deltaTime);

		// The timer drops 0.1 per frame, not scaled by time, and is clamped back to exactly 0.
		// Since the hold branches test timer == 0, a held key repeats only about a dozen frames
		// after each move.
		if(timer < 0.0F)
		{
			timer = 0.0F;
		}else{
			timer -= 0.1F;
		}

		// Press branches set timer to 1, so the hold branches below cannot move again in the same
		// frame.
		if(OBLELOR_Input.LeftDown())
		{
			if(MenuPos > 0)
			{
				MenuPos = MenuPos - 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}
		
		if(OBLELOR_Input.RightDown())
		{
			if(MenuPos < UnlockedLevels - 1)
			{
				MenuPos = MenuPos + 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}

		if(OBLELOR_Input.Right())
		{
			if(timer == 0.0F && MenuPos < UnlockedLevels - 1)
			{
				MenuPos = MenuPos + 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}

		if(OBLELOR_Input.Left())
		{
			if(MenuPos > 0 && timer == 0.0F)
			{
				MenuPos = MenuPos - 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}

		// Scrolling up moves left and scrolling down moves right, within the same bounds as the
		// keys.
		if(Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			if(MenuPos > 0)
			{
				MenuPos = MenuPos - 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}
		if(Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			if(MenuPos < UnlockedLevels - 1)
			{
				MenuPos = MenuPos + 1;
				UpdateMenu();
				timer = 1.0F;
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("ChapterSelect_Scene");
		}

		if(Input.GetKeyDown(KeyCode.Return))
		{
			// Slot 0 goes back to chapter select; any other slot loads that index from the
			// chapter's name array.
			for(int i=1; i < NumberOfLevels; i++)
			{
				if(MenuPos == 0)
				{
					Application.LoadLevel("ChapterSelect_Scene");
				}
				if(MenuPos == i)
				{
					if(GlobalData_scr.CurrentChapter == 1)
					{
						Application.LoadLevel(GlobalData_scr.CH1LevelNames[i]);
					}
					if(GlobalData_scr.CurrentChapter == 2)
					{
						Application.LoadLevel(GlobalData_scr.CH2LevelNames[i]);
					}
					if(GlobalData_scr.CurrentChapter == 3)
					{
						Application.LoadLevel(GlobalData_scr.CH3LevelNames[i]);
					}
					if(GlobalData_scr.CurrentChapter == 4)
					{
						Application.LoadLevel(GlobalData_scr.CH4LevelNames[i]);
					}
					if(GlobalData_scr.CurrentChapter == 5)
					{
						Application.LoadLevel(GlobalData_scr.CH1LevelNames[i]);
					}

					// Records the chosen level for later visits to this screen and for
					// LevelTransition_scr.
					GlobalData_scr.CurrentLevel = i;
				}
			}
		}

	}

	void UpdateMenu()
	{
		//REFRESH
		for(int i=0; i < NumberOfLevels; i++)
		{
			// Slots at or beyond UnlockedLevels show the locked sprite. Of the open slots, slot 0
			// is tinted red and the rest cyan.
			if(i >= UnlockedLevels)
			{
				LevelSelectObjects[i].GetComponent<SpriteRenderer>().sprite = SpriteLocked;
				LevelSelectObjects[i].GetComponent<SpriteRenderer>().color = new Color(0.0F, 1.0F, 1.0F);
			}else
			{
				if(i != 0 )
				{
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().sprite = SpriteUnlocked;
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().color = new Color(0.0F, 1.0F, 1.0F);

				}else
				{
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().sprite = SpriteUnlocked;
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().color = new Color(1.0F, 0.0F, 0.0F);
				}
			}
		}

		//UPDATE MENU
		for(int i=0; i < NumberOfLevels; i++)
		{
			// This second pass gives the selected slot SpriteSelected; slot 0 stays red and a
			// level turns white.
			if(MenuPos == i)
			{
				if(i == 0)
				{
					// The arrow moves 0.4 units right per slot; slot 3 is 1.2 from its start.
					Arrow.transform.position = new Vector3(ArrowStartPosX + (i * 0.4F), Arrow.transform.position.y, Arrow.transform.position.z);
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().sprite = SpriteSelected;
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().color = new Color(1.0F, 0.0F, 0.0F);
				}else
				{
					Arrow.transform.position = new Vector3(ArrowStartPosX + (i * 0.4F), Arrow.transform.position.y, Arrow.transform.position.z);
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().sprite = SpriteSelected;
					LevelSelectObjects[i].GetComponent<SpriteRenderer>().color = new Color(1.0F, 1.0F, 1.0F);
				}
			}

		}
		txt_LevelNumber.GetComponent<TextMesh>().text = "" + MenuPos;
		// The strip target moves 14 units left per slot; MenuPos 2 gives x = -28.
		LevelPortraitsAbsPos = new Vector3((MenuPos * -14),0.0f,0.0F);


	}

}
