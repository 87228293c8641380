/*
 * Handles mouse input on the settings menu's buttons, driving a shared Settings_scr found on the
 * object named GO_SYSTEM. Each button carries a MenuID and the SceneID of the page it belongs to;
 * hovering sets or clears the highlighted MenuPos, and clicking acts on the page given by
 * ScenePos. Page 0 is the options list, where entries 1–4 open the gameplay, controls, sound and
 * video pages and entry 5 loads MainMenu_Scene. Each sub-page has a back entry that returns to
 * page 0. The video page cycles resolution and fullscreen, and applies them only when leaving
 * through its back entry.
 */
using UnityEngine;

public class SettingsMouse_scr : MonoBehaviour {

	public int MenuID;
	public int SceneID;

	/// <summary>
	/// Looked up once in Start, so an object named GO_SYSTEM with a Settings_scr must exist by
	/// then.
	/// </summary>
	private GameObject GO_SYSTEM;

	void Start () {
		GO_SYSTEM = GameObject.Find("GO_SYSTEM");
	}
	void OnMouseEnter(){
		// Only buttons on the page currently shown react, so hidden buttons on other pages never
		// move the highlight.
		if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == SceneID){
			GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = MenuID;
			GO_SYSTEM.GetComponent<Settings_scr>().OMenuPos = MenuID;
			GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
		}
	}
	void OnMouseExit(){
		if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == SceneID){
			// Leaving a button clears the highlight to 0, but OMenuPos keeps the last hovered ID.
			GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
			GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
		}
	}
	void OnMouseDown(){
	//OPTIONS SELECT
		if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == 0){	
			// The choice is saved, MenuPos is zeroed and redrawn to drop the highlight, then the
			// choice is restored for the checks below.
			int selected = GO_SYSTEM.GetComponent<Settings_scr>().MenuPos;
			GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
			GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
			GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = selected;
			if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 1){
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 1;
			}if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 2){
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 2;
			}if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 3){
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 3;
			}if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 4){
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 4;
			}if(GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 5){
				Application.LoadLevel ("MainMenu_Scene");
			}else{
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 1;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
			}
		}
	//GAMEPLAY
		else if(GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == 1){
			if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 4){
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
				// MenuPos takes the old ScenePos before ScenePos is zeroed, so the options list
				// reopens with the entry that led here highlighted; leaving sound (3) highlights
				// entry 3.
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = GO_SYSTEM.GetComponent<Settings_scr>().ScenePos;
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
			}
		}
	//CONTROLS
		else if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == 2){
			// On the controls page the back entry is option 1 rather than 4.
			if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 1){
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = GO_SYSTEM.GetComponent<Settings_scr>().ScenePos;
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
			}	
		}
	//SOUND
		else if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == 3){
			if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 4){
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = GO_SYSTEM.GetComponent<Settings_scr>().ScenePos;
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
			}	
	//VIDEO
		}else if (GO_SYSTEM.GetComponent<Settings_scr>().ScenePos == 4){
			if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 1){
				// Resolution cycles 1920 x 1080 → 1280 x 720 → 1360 x 768 → 1366 x 768 → 1600 x
				// 900 → 1920 x 1080; any other string is left unchanged.
				if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1920 x 1080"){
					GO_SYSTEM.GetComponent<Settings_scr>().resolution = "1280 x 720";
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1280 x 720"){
					GO_SYSTEM.GetComponent<Settings_scr>().resolution = "1360 x 768";
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1360 x 768"){
					GO_SYSTEM.GetComponent<Settings_scr>().resolution = "1366 x 768";
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1366 x 768"){
					GO_SYSTEM.GetComponent<Settings_scr>().resolution = "1600 x 900";
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1600 x 900"){
					GO_SYSTEM.GetComponent<Settings_scr>().resolution = "1920 x 1080";
				}
				// The label shows the new resolution string at once, though the screen itself only
				// changes on leaving the page.
				GO_SYSTEM.GetComponent<Settings_scr>().SceneVideo.transform.FindChild("txt_Option1V").GetComponent<TextMesh>().text = GO_SYSTEM.GetComponent<Settings_scr>().resolution;
			}if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 2){
				// Each click flips fullscreen and sets its label to YES or NO to match.
				if (GO_SYSTEM.GetComponent<Settings_scr>().fullscreen){					
					GO_SYSTEM.GetComponent<Settings_scr>().fullscreen = false;
							GO_SYSTEM.GetComponent<Settings_scr>().SceneVideo.transform.FindChild("txt_Option2V").GetComponent<TextMesh>().text = "NO";
				}else if (!GO_SYSTEM.GetComponent<Settings_scr>().fullscreen) {	
					GO_SYSTEM.GetComponent<Settings_scr>().fullscreen = true;
							GO_SYSTEM.GetComponent<Settings_scr>().SceneVideo.transform.FindChild("txt_Option2V").GetComponent<TextMesh>().text = "YES";
				}
			}if (GO_SYSTEM.GetComponent<Settings_scr>().MenuPos == 4){
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();
				GO_SYSTEM.GetComponent<Settings_scr>().MenuPos = GO_SYSTEM.GetComponent<Settings_scr>().ScenePos;
				GO_SYSTEM.GetComponent<Settings_scr>().ScenePos = 0;
				GO_SYSTEM.GetComponent<Settings_scr>().UpdateMenu();	
				// The stored string is matched against the five cycle values to get the width and
				// height passed along with the fullscreen flag.
				if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1920 x 1080"){
					Screen.SetResolution (1920, 1080, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1600 x 900"){
					Screen.SetResolution (1600, 900, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1366 x 768"){
					Screen.SetResolution (1366, 768, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1360 x 768"){
					Screen.SetResolution (1360, 768, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}else if (GO_SYSTEM.GetComponent<Settings_scr>().resolution == "1280 x 720"){
					Screen.SetResolution (1280, 720, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}else{
					// An unmatched string first requests 1280 x 720, then requests the current
					// Screen.width and Screen.height with the same flag.
					Screen.SetResolution (1280, 720, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
					Screen.SetResolution (Screen.width, Screen.height, GO_SYSTEM.GetComponent<Settings_scr>().fullscreen);
				}
			}	
		}
	}
}
