/*
 * Ends a level when Use is pressed while both players touch their own goals. It fades to black
 * over 0.5 s and plays OpenSound through the camera's Audio_scr. After the same half second it
 * moves to the next level, or loads the demo end scene once CurrentLevel reaches LevelCap.
 */
using UnityEngine;
using System.Collections;

public class LevelTransition_scr : MonoBehaviour {

	/// <summary>
	/// Public per-scene limit; a CurrentLevel at or above it leads to DemoEnd_Scene.
	/// </summary>
	public int LevelCap;
	public AudioClip OpenSound;
	private GameObject Player1;
	private GameObject Player2;
	private GameObject Player1Goal;
	private GameObject Player2Goal;
	private GameObject MainCamera;

	// Use this for initialization
	void Start () {
		Player1 = GameObject.Find("Player1");
		Player2 = GameObject.Find("Player2");
		Player1Goal = GameObject.Find("OBJ_Player1Goal");
		Player2Goal = GameObject.Find("OBJ_Player2Goal");
		MainCamera = GameObject.Find("Main Camera");
	
	}
	
	// Update is called once per frame
	void Update () {

		if(OBLELOR_Input.UseDown())
		{
			// Both checks are nested, so one player on a goal alone does nothing.
			if(Player1Goal.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player1))
			{
				if(Player2Goal.GetComponent<OBLELOR_CollisionInfo_scr>().IsCollidingWith(Player2))
				{
					
					GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().SetScreenOverlayColor(new Color(0F, 0F, 0F, 0F));
					GameObject.Find("GO_SYSTEM").GetComponent<OBLELOR_FadeScreen_scr>().StartFade(new Color(0F, 0F, 0F, 1F), 0.5F);
					MainCamera.GetComponent<Audio_scr>().Play(OpenSound, 1F);
					if(GlobalData_scr.CurrentLevel < LevelCap)
					{ 
						StartCoroutine("NextLevel");
					}else{

						StartCoroutine("GoToDemoScene");
					}

				}

			}
		}

	}

	 IEnumerator NextLevel() 
	{
		// The wait matches the 0.5 s fade, so the scene changes once the screen is black.
		yield return new WaitForSeconds(0.5F);
		
		// After level 10, CurrentLevel goes to 0 and the increment below makes it 1 in the next
		// chapter. UnlockedLevel resets to 1 only if that chapter is beyond UnlockedChapter, which
		// is not changed here.
		if(GlobalData_scr.CurrentLevel == 10)
		{
			GlobalData_scr.CurrentLevel = 0;
			GlobalData_scr.CurrentChapter = GlobalData_scr.CurrentChapter + 1;
			if(GlobalData_scr.CurrentChapter > GlobalData_scr.UnlockedChapter)
			{
				GlobalData_scr.UnlockedLevel = 1;
			}
		}
		// For example, level 4 becomes 5 and loads index 5 of the chapter's name array.
		GlobalData_scr.CurrentLevel += 1;

		if(GlobalData_scr.CurrentChapter == 1)
		{
			Application.LoadLevel(GlobalData_scr.CH1LevelNames[GlobalData_scr.CurrentLevel]);
		}
		if(GlobalData_scr.CurrentChapter == 2)
		{
			Application.LoadLevel(GlobalData_scr.CH2LevelNames[GlobalData_scr.CurrentLevel]);
		}
		if(GlobalData_scr.CurrentChapter == 3)
		{
			Application.LoadLevel(GlobalData_scr.CH3LevelNames[GlobalData_scr.CurrentLevel]);
		}
		if(GlobalData_scr.CurrentChapter == 4)
		{
			Application.LoadLevel(GlobalData_scr.CH4LevelNames[GlobalData_scr.CurrentLevel]);
		}
		
		// Entering chapter 2 switches the global music to Track3.
		if(GlobalData_scr.CurrentChapter == 2)
		{
			GameObject.Find("GlobalMusic").GetComponent<GlobalMusic_scr>().Play(GameObject.Find("GlobalMusic").GetComponent<GlobalMusic_scr>().Track3, 1F);
		}
		
		GlobalData_scr.Save();
	}

	 IEnumerator GoToDemoScene() 
	{
		yield return new WaitForSeconds(0.5F);
		Application.LoadLevel("DemoEnd_Scene");
	}

}
