/*
 * Runs a keyboard-driven settings menu: a top-level list (Gameplay, Input, Audio, Video, Back) and
 * four sub-panels that each list their own options. The menu's state is held in two integers,
 * ScenePos for the panel that has focus and MenuPos for the highlighted row, and UpdateMenu
 * repaints the highlight, arrows and panel depths from them. Update sends key presses to
 * AnyKeyPressed and also handles arrow keys that are held down. To switch panels, callers set
 * MenuPos to 0 and repaint, which clears the old highlight. They then change ScenePos and MenuPos
 * and repaint again. Audio volumes are mirrored into GlobalData_scr and saved through it, and the
 * chosen resolution is applied with Screen.SetResolution.
 */
using UnityEngine;

public class Settings_scr : MonoBehaviour {

	/// <summary>
	/// Held as "W x H" text; the left/right cycle and the apply step compare it with exact strings,
	/// so the spacing must match.
	/// </summary>
	public string resolution;
	/// <summary>
	/// Set from Screen.fullScreen in Start; it is only passed to Screen.SetResolution when the
	/// Video panel is confirmed.
	/// </summary>
	public bool fullscreen;
	/// <summary>
	/// Starts at 80 on every load and is kept between 0 and 100; it changes once per key press, not
	/// while a key is held.
	/// </summary>
	public int brightness;

	/// <summary>
	/// Arrow marks rows in the top-level list and Arrow2 marks rows in the sub-panels; both step
	/// down one world unit per row.
	/// </summary>
	private GameObject Arrow;
	private GameObject Arrow2;

	/// <summary>
	/// Exactly one of these is active: filter 1 while the top-level list has focus, filter 2 while
	/// a sub-panel has focus.
	/// </summary>
	private GameObject OpacityFilter1;
	private GameObject OpacityFilter2;

	private GameObject txt_Gameplay;
	private GameObject txt_Input;
	private GameObject txt_Audio;
	private GameObject txt_Video;
	private GameObject txt_Back;

	/// <summary>
	/// These are public, but Start overwrites them with GameObject.Find results, so values assigned
	/// in the Inspector do not last.
	/// </summary>
	public GameObject SceneGameplay;
	public GameObject SceneInput;
	public GameObject SceneAudio;
	public GameObject SceneVideo;

	/// <summary>
	/// The Y of row 1, recorded once; row n is placed at this value minus (n - 1).
	/// </summary>
	private float ArrowStartPosY;
	private float Arrow2StartPosY;

	public bool Subtitles = true;
	/// <summary>
	/// Range 0 to 100, changed one step at a time and copied into GlobalData_scr on each change.
	/// </summary>
	public int MusicVolume = 100;
	public int SFXVolume = 100;

	/// <summary>
	/// 0 is the top-level list; 1 to 4 are the Gameplay, Input, Audio and Video panels, matching
	/// the top-level row that opens each one.
	/// </summary>
	public int ScenePos;
	/// <summary>
	/// 0 means nothing is highlighted; otherwise it is the row number, 1 to 5 in the top-level list
	/// and 1 to 4 in the Audio and Video panels.
	/// </summary>
	public int MenuPos = 1;
	/// <summary>
	/// Used to restore MenuPos after it has been left at 0; it starts at 1 and no code here changes
	/// it.
	/// </summary>
	public int OMenuPos = 1;

	
	/// <summary>
	/// Looks up every menu object by name, so each one must exist in the scene under that exact
	/// name or the later accesses fail.
	/// </summary>
	void Start () {
	
		MenuPos = 1;

		Arrow = GameObject.Find ("Arrow");
		Arrow2 = GameObject.Find ("Arrow2");

		OpacityFilter1 = GameObject.Find ("OpacityFilter1");
		OpacityFilter2 = GameObject.Find ("OpacityFilter2");

		txt_Gameplay = GameObject.Find ("txt_Gameplay");
		txt_Input = GameObject.Find ("txt_Input");
		txt_Audio = GameObject.Find ("txt_Audio");
		txt_Video = GameObject.Find ("txt_Video");
		txt_Back = GameObject.Find ("txt_Back");

		SceneGameplay = GameObject.Find ("GameplayMenu");
		SceneInput = GameObject.Find ("InputMenu");
		SceneAudio = GameObject.Find ("AudioMenu");
		SceneVideo = GameObject.Find ("VideoMenu");

		// Read before any repaint moves the arrows, so that the offsets are measured from where
		// the arrows were placed in the scene.
		ArrowStartPosY = Arrow.transform.position.y;
		Arrow2StartPosY = Arrow2.transform.position.y;

		// For example, a 1366 by 768 screen gives "1366 x 768", which the cycle recognises; a size
		// not in the list gives text the cycle maps to "1280 x 720" on the first left or right
		// press.
		resolution = Screen.width + " x " + Screen.height;

		brightness = 80;

		// Volumes come from the shared GlobalData_scr, so they keep their values when this menu is
		// reopened.
		MusicVolume = GlobalData_scr.MusicVolume;
		SFXVolume = GlobalData_scr.SFXVolume;

		SceneVideo.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = resolution;
		SceneVideo.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = brightness.ToString ();

		// Both branches copy Screen.fullScreen; they differ only in the YES/NO label.
		if (Screen.fullScreen) {

			fullscreen = Screen.fullScreen;
			SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "YES";

		}else if (!Screen.fullScreen) {

			fullscreen = Screen.fullScreen; 
			SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "NO";

		}

		// A first repaint with ScenePos 3 and MenuPos 0 writes the volume labels and hides Arrow2
		// without highlighting any Audio row.
		MenuPos = 0;
		ScenePos = 3;
		UpdateMenu ();

		// The second repaint gives focus back to the top-level list with Gameplay highlighted and
		// brings the Gameplay panel forward.
		ScenePos = 0;
		MenuPos = 1;
		UpdateMenu ();
	
	}
	
	// Update is called once per frame
	void Update () {

		// Every frame that any key is down calls AnyKeyPressed, but that method reacts only to
		// GetKeyDown, so it acts once per press.
		if (Input.anyKey) {

			AnyKeyPressed();

		}

		// This runs for a held key but skips the frame it was pressed, because AnyKeyPressed
		// already took that step. After that the volume changes by one each frame: at 60 frames
		// per second, holding Left takes Music from 100 to 0 in under two seconds.
		if (Input.GetKey (KeyCode.LeftArrow) && !Input.GetKeyDown (KeyCode.LeftArrow) && ScenePos == 3) {
		
			if (MenuPos == 2) {
			
				// Clamps at 0; the label is rewritten even when the value did not change.
				if (MusicVolume > 0){
				
					MusicVolume = MusicVolume - 1;
					GlobalData_scr.MusicVolume = MusicVolume;
				
				}
			
				SceneAudio.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = MusicVolume.ToString();
			
			}
			
			if (MenuPos == 3) {
			
				if (SFXVolume > 0){
				
					SFXVolume = SFXVolume - 1;
				GlobalData_scr.SFXVolume = SFXVolume;
				
				}
			
				SceneAudio.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = SFXVolume.ToString();
			
			}
		
		}

		if (Input.GetKey (KeyCode.RightArrow) && !Input.GetKeyDown (KeyCode.RightArrow) && ScenePos == 3) {
		
			if (MenuPos == 2) {
			
				if (MusicVolume < 100){
				
					MusicVolume = MusicVolume + 1;
				GlobalData_scr.MusicVolume = MusicVolume;
				
				}
			
				SceneAudio.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = MusicVolume.ToString();
			
			}
			
			if (MenuPos == 3) {
			
				if (SFXVolume < 100){
				
					SFXVolume = SFXVolume + 1;
				GlobalData_scr.SFXVolume = SFXVolume;
				
				}
			
				SceneAudio.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = SFXVolume.ToString();
			}
		}
	}

	/// <summary>
	/// Repaints only the panel named by ScenePos. Each branch first resets its rows to white text
	/// and the unselected border colour, then highlights row MenuPos with black text, a white
	/// border and the arrow. Nothing outside that panel is repainted, which is why callers repaint
	/// the old panel with MenuPos 0 before switching.
	/// </summary>
	public void UpdateMenu() {

		// Top-level list: all five rows reset, filter 1 shown.
		if (ScenePos == 0) {
			txt_Gameplay.GetComponent<TextMesh> ().color = Color.white;
			txt_Input.GetComponent<TextMesh> ().color = Color.white;
			txt_Audio.GetComponent<TextMesh> ().color = Color.white;
			txt_Video.GetComponent<TextMesh> ().color = Color.white;
			txt_Back.GetComponent<TextMesh> ().color = Color.white;

			// Arrow is enabled here and switched off again just below when MenuPos is 0.
			Arrow.GetComponent<SpriteRenderer> ().enabled = true;

			OpacityFilter1.SetActive (true);
			OpacityFilter2.SetActive (false);


			txt_Gameplay.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0f,0.12941177f,0.12941177f);
			txt_Input.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			txt_Audio.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			txt_Video.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			txt_Back.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);


			// With MenuPos 0 no row is highlighted and the panel depths below are left as they
			// were, so the previewed panel stays in front while it has focus.
			if (MenuPos == 0) {

				Arrow.GetComponent<SpriteRenderer> ().enabled = false;

			}else if (MenuPos == 1) {

				// Row offsets: Gameplay at the start Y, Input 1 below, Audio 2, Video 3, Back 4.
				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY, Arrow.transform.position.z);
				txt_Gameplay.GetComponent<TextMesh> ().color = Color.black;
				txt_Gameplay.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 2) {

				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 1, Arrow.transform.position.z);
				txt_Input.GetComponent<TextMesh> ().color = Color.black;
				txt_Input.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 3) {

				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 2, Arrow.transform.position.z);
				txt_Audio.GetComponent<TextMesh> ().color = Color.black;
				txt_Audio.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 4) {

				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 3, Arrow.transform.position.z);
				txt_Video.GetComponent<TextMesh> ().color = Color.black;
				txt_Video.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 5) {

				Arrow.transform.position = new Vector3(Arrow.transform.position.x, ArrowStartPosY - 4, Arrow.transform.position.z);
				txt_Back.GetComponent<TextMesh> ().color = Color.black;
				txt_Back.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			}

			// Any real selection first pushes all four panels to z 100. Then the panel for rows 1
			// to 4 is brought to z 0; Back (row 5) leaves all four at z 100.
			if (MenuPos != 0) {

				SceneGameplay.transform.position = new Vector3(SceneGameplay.transform.position.x, SceneGameplay.transform.position.y, 100);
				SceneInput.transform.position = new Vector3(SceneInput.transform.position.x, SceneInput.transform.position.y, 100);
				SceneAudio.transform.position = new Vector3(SceneAudio.transform.position.x, SceneAudio.transform.position.y, 100);
				SceneVideo.transform.position = new Vector3(SceneVideo.transform.position.x, SceneVideo.transform.position.y, 100);

			}

			if (MenuPos == 1) {

				SceneGameplay.transform.position = new Vector3(SceneGameplay.transform.position.x, SceneGameplay.transform.position.y, 0);

			}else if (MenuPos == 2) {
				SceneInput.transform.position = new Vector3(SceneInput.transform.position.x, SceneInput.transform.position.y, 0);
			} else if (MenuPos == 3) {
				SceneAudio.transform.position = new Vector3(SceneAudio.transform.position.x, SceneAudio.transform.position.y, 0);
			} else if (MenuPos == 4) {
				SceneVideo.transform.position = new Vector3(SceneVideo.transform.position.x, SceneVideo.transform.position.y, 0);
			}

		}else if (ScenePos == 1) {

			// Gameplay panel: this branch resets the top-level rows rather than rows of its own,
			// moves Arrow2 by MenuPos, and neither shows nor hides Arrow2.
			txt_Gameplay.GetComponent<TextMesh> ().color = Color.white;
			txt_Input.GetComponent<TextMesh> ().color = Color.white;
			txt_Audio.GetComponent<TextMesh> ().color = Color.white;
			txt_Video.GetComponent<TextMesh> ().color = Color.white;

			OpacityFilter1.SetActive (false);
			OpacityFilter2.SetActive (true);


			txt_Gameplay.transform.FindChild("Border").GetComponent<SpriteRenderer>().color = new Color(0f,0.12941177f,0.12941177f);
			txt_Input.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			txt_Audio.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			txt_Video.transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);

			if (MenuPos == 1) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY, Arrow2.transform.position.z);

			}else if (MenuPos == 2) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 1, Arrow2.transform.position.z);

			} else if (MenuPos == 3) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 2, Arrow2.transform.position.z);

			} else if (MenuPos == 4) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 3, Arrow2.transform.position.z);

			}

		}else if (ScenePos == 2) {

			// The Input panel has a single row; Arrow2 is lined up with that row's own Y, not with
			// the recorded start Y.
			SceneInput.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.white;

			Arrow2.GetComponent<SpriteRenderer> ().enabled = true;

			OpacityFilter1.SetActive (false);
			OpacityFilter2.SetActive (true);

			SceneInput.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);

			if (MenuPos == 0) {

				Arrow2.GetComponent<SpriteRenderer> ().enabled = false;

			}else if (MenuPos == 1) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, SceneInput.transform.FindChild("txt_Option1").transform.position.y, Arrow2.transform.position.z);
				SceneInput.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.black;
				SceneInput.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			}

		}else if (ScenePos == 3) {

			// The volume labels are refreshed on every Audio repaint, so they pick up changes made
			// through GlobalData_scr.
			SceneAudio.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = MusicVolume.ToString();
			SceneAudio.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = SFXVolume.ToString ();

			SceneAudio.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.white;
			SceneAudio.transform.FindChild ("txt_Option2").GetComponent<TextMesh> ().color = Color.white;
			SceneAudio.transform.FindChild ("txt_Option3").GetComponent<TextMesh> ().color = Color.white;
			SceneAudio.transform.FindChild ("txt_Option4").GetComponent<TextMesh> ().color = Color.white;

			Arrow2.GetComponent<SpriteRenderer> ().enabled = true;

			OpacityFilter1.SetActive (false);
			OpacityFilter2.SetActive (true);

			SceneAudio.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneAudio.transform.FindChild ("txt_Option2").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneAudio.transform.FindChild ("txt_Option3").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneAudio.transform.FindChild ("txt_Option4").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);

			// MenuPos 0 hides Arrow2; rows 1 to 4 are Subtitles, Music, SFX and the confirm row.
			if (MenuPos == 0) {

				Arrow2.GetComponent<SpriteRenderer> ().enabled = false;

			}else if (MenuPos == 1) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY, Arrow2.transform.position.z);
				SceneAudio.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.black;
				SceneAudio.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 2) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 1, Arrow2.transform.position.z);
				SceneAudio.transform.FindChild ("txt_Option2").GetComponent<TextMesh> ().color = Color.black;
				SceneAudio.transform.FindChild ("txt_Option2").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 3) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 2, Arrow2.transform.position.z);
				SceneAudio.transform.FindChild ("txt_Option3").GetComponent<TextMesh> ().color = Color.black;
				SceneAudio.transform.FindChild ("txt_Option3").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 4) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 3, Arrow2.transform.position.z);
				SceneAudio.transform.FindChild ("txt_Option4").GetComponent<TextMesh> ().color = Color.black;
				SceneAudio.transform.FindChild ("txt_Option4").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			}

		}else if (ScenePos == 4) {

			// Video rows are resolution, fullscreen, brightness and the confirm row (4), which
			// applies the settings.
			SceneVideo.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.white;
			SceneVideo.transform.FindChild ("txt_Option2").GetComponent<TextMesh> ().color = Color.white;
			SceneVideo.transform.FindChild ("txt_Option3").GetComponent<TextMesh> ().color = Color.white;
			SceneVideo.transform.FindChild ("txt_Option4").GetComponent<TextMesh> ().color = Color.white;

			Arrow2.GetComponent<SpriteRenderer> ().enabled = true;

			OpacityFilter1.SetActive (false);
			OpacityFilter2.SetActive (true);

			SceneVideo.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneVideo.transform.FindChild ("txt_Option2").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneVideo.transform.FindChild ("txt_Option3").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);
			SceneVideo.transform.FindChild ("txt_Option4").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (0f, 0.12941177f, 0.12941177f);

			if (MenuPos == 0) {

				Arrow2.GetComponent<SpriteRenderer> ().enabled = false;

			}else if (MenuPos == 1) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY, Arrow2.transform.position.z);
				SceneVideo.transform.FindChild ("txt_Option1").GetComponent<TextMesh> ().color = Color.black;
				SceneVideo.transform.FindChild ("txt_Option1").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 2) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 1, Arrow2.transform.position.z);
				SceneVideo.transform.FindChild ("txt_Option2").GetComponent<TextMesh> ().color = Color.black;
				SceneVideo.transform.FindChild ("txt_Option2").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 3) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 2, Arrow2.transform.position.z);
				SceneVideo.transform.FindChild ("txt_Option3").GetComponent<TextMesh> ().color = Color.black;
				SceneVideo.transform.FindChild ("txt_Option3").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			} else if (MenuPos == 4) {

				Arrow2.transform.position = new Vector3(Arrow2.transform.position.x, Arrow2StartPosY - 3, Arrow2.transform.position.z);
				SceneVideo.transform.FindChild ("txt_Option4").GetComponent<TextMesh> ().color = Color.black;
				SceneVideo.transform.FindChild ("txt_Option4").transform.FindChild ("Border").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);

			}

		}

	}

	/// <summary>
	/// Handles one frame of key presses. Left and Right change the highlighted value, Escape backs
	/// out, Up and Down move the highlight, and Return confirms. The checks run one after another,
	/// so several keys pressed in the same frame can each take effect.
	/// </summary>
	void AnyKeyPressed() {
		
		// Right is an else of Left, so if both go down in the same frame only Left counts.
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {

			if(ScenePos == 3) {
				if(MenuPos == 1){
					
					// Left and Right both simply toggle Subtitles, so either key flips it.
					Subtitles = !Subtitles;
					
					if (Subtitles){
						SceneAudio.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = "YES";
					}else if (!Subtitles){
						SceneAudio.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = "NO";
					}

				}

				if (MenuPos == 2) {
			
					if (MusicVolume > 0){
				
						MusicVolume = MusicVolume - 1;
					GlobalData_scr.MusicVolume = MusicVolume;

					}
			
					SceneAudio.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = MusicVolume.ToString();
			
				}
			
				if (MenuPos == 3) {
			
					if (SFXVolume > 0){
				
					SFXVolume = SFXVolume - 1;
					GlobalData_scr.SFXVolume = SFXVolume;

					}
			
					SceneAudio.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = SFXVolume.ToString();
			
				}
			}

			if (ScenePos == 4) {

				if(MenuPos == 1){

					// Left steps down the list: 1920x1080 → 1600x900 → 1366x768 → 1360x768 →
					// 1280x720, then wraps back to 1920x1080.
					if (resolution == "1920 x 1080"){

						resolution = "1600 x 900";

					}else if (resolution == "1600 x 900"){

						resolution = "1366 x 768";

					}else if (resolution == "1366 x 768"){

						resolution = "1360 x 768";

					}else if (resolution == "1360 x 768"){

						resolution = "1280 x 720";

					}else if (resolution == "1280 x 720"){

						resolution = "1920 x 1080";

					}else {

						// Any text not in the list, such as a startup size not in the list,
						// becomes 1280x720.
						resolution = "1280 x 720";

					}

					SceneVideo.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = resolution;

				}

				if (MenuPos == 2) {

					// Both arrow keys toggle fullscreen; only the stored flag and label change
					// until the panel is confirmed.
					if (fullscreen){

						fullscreen = false;
						SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "NO";

					}else if(!fullscreen){

						fullscreen = true;
						SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "YES";

					}

				}

				if(MenuPos == 3) {

					// Brightness is clamped at 0 and 100 by the Left and Right branches; only its
					// label is updated here.
					if (brightness > 0){

						brightness = brightness - 1;

					}

					SceneVideo.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = brightness.ToString();

				}

			}

		}else if (Input.GetKeyDown (KeyCode.RightArrow)) {

			if(ScenePos == 3) {
				if(MenuPos == 1){

					Subtitles = !Subtitles;

					if (Subtitles){
						SceneAudio.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = "YES";
					}else if (!Subtitles){
						SceneAudio.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = "NO";
					}

				}
				
				if (MenuPos == 2) {
				
					if (MusicVolume < 100){
					
						MusicVolume = MusicVolume + 1;
						GlobalData_scr.MusicVolume = MusicVolume;
					
					}
				
					SceneAudio.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = MusicVolume.ToString();
				
				}
				
				if (MenuPos == 3) {
				
					if (SFXVolume < 100){
					
						SFXVolume = SFXVolume + 1;
						GlobalData_scr.SFXVolume = SFXVolume;
					
					}
				
					SceneAudio.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = SFXVolume.ToString();
				}
			}

			if (ScenePos == 4) {
				
				if(MenuPos == 1){
					
					// Right walks the list the other way: 1920x1080 wraps to 1280x720, then
					// 1360x768, 1366x768, 1600x900, 1920x1080.
					if (resolution == "1920 x 1080"){
						
						resolution = "1280 x 720";
						
					}else if (resolution == "1280 x 720"){
						
						resolution = "1360 x 768";
						
					}else if (resolution == "1360 x 768"){
						
						resolution = "1366 x 768";
						
					}else if (resolution == "1366 x 768"){
						
						resolution = "1600 x 900";
						
					}else if (resolution == "1600 x 900"){
						
						resolution = "1920 x 1080";
						
					}else {
						
						resolution = "1280 x 720";
						
					}

					SceneVideo.transform.FindChild ("txt_Option1V").GetComponent<TextMesh> ().text = resolution;
					
				}
				
				if (MenuPos == 2) {
					
					if (fullscreen){
						
						fullscreen = false;
						SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "NO";
						
					}else if(!fullscreen){
						
						fullscreen = true;
						SceneVideo.transform.FindChild ("txt_Option2V").GetComponent<TextMesh> ().text = "YES";
						
					}
					
				}
				
				if(MenuPos == 3) {
					
					if (brightness < 100){
						
						brightness = brightness + 1;
						
					}
					
					SceneVideo.transform.FindChild ("txt_Option3V").GetComponent<TextMesh> ().text = brightness.ToString();
					
				}
			}

		}

		// In the top-level list Escape leaves the settings scene. In a sub-panel it returns to the
		// list with the row for that panel highlighted: from Audio (3), MenuPos becomes 3. Leaving
		// Audio this way does not call Save, although GlobalData_scr already holds the new
		// volumes.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(ScenePos == 0){
				Application.LoadLevel("MainMenu_Scene");
			}else {

				// Clearing first is needed because the next repaint only redraws the top-level
				// list and would leave the sub-panel's highlight behind.
				MenuPos = 0;
				UpdateMenu ();
				MenuPos = ScenePos;
				ScenePos = 0;
				UpdateMenu ();
			}

		}

		// Brings the highlight back to OMenuPos when none is shown. The moves below then run in
		// the same frame, so Down from 0 ends on row 2.
		if (Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow)) {

			if(MenuPos == 0){

				MenuPos = OMenuPos;

			}

		}
		
		// Top-level rows run from 1 to 5; presses beyond either end are ignored.
		if(ScenePos == 0){
			
			if (Input.GetKeyDown (KeyCode.UpArrow)) {
				if(MenuPos > 1){
					
					MenuPos = MenuPos - 1;
					UpdateMenu();
					
				}
			}
			
			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				if (MenuPos < 5){
					
					MenuPos = MenuPos + 1;
					UpdateMenu();
					
				}
			}
			
		}
		
		// The Audio and Video panels have four rows each. The Gameplay and Input panels have no
		// Up/Down handling, so focus there stays where it was placed.
		if (ScenePos == 3 || ScenePos == 4) {
			
			if (Input.GetKeyDown (KeyCode.UpArrow)) {
				if(MenuPos > 1){
					
					MenuPos = MenuPos - 1;
					UpdateMenu();
					
				}
			}
			
			if (Input.GetKeyDown (KeyCode.DownArrow)) {
				if (MenuPos < 4){
					
					MenuPos = MenuPos + 1;
					UpdateMenu();
					
				}
			}
		}

		// Return acts according to the panel that has focus; in the Gameplay panel it does
		// nothing.
		if (Input.GetKeyDown (KeyCode.Return)) {
			if (ScenePos == 0){

				// The chosen row is saved while MenuPos is set to 0 to clear the top-level
				// highlight. It then picks the panel, since rows 1 to 4 match ScenePos 1 to 4.
				int selectedPos;
				selectedPos = MenuPos;
				MenuPos = 0;
				UpdateMenu();

				MenuPos = selectedPos;

				if (MenuPos == 1){
					ScenePos = 1;
				}
				if (MenuPos == 2){
					ScenePos = 2;
				}
				if (MenuPos == 3){
					ScenePos = 3;
				}
				if (MenuPos == 4){
					ScenePos = 4;
				}

				// Back loads the main menu. Any other row opens its panel with row 1 highlighted.
				if (MenuPos == 5){
					Application.LoadLevel ("MainMenu_Scene");
				}else{
				MenuPos = 1;
				UpdateMenu();
				}
			}else if (ScenePos == 2) {
				// Confirming the Input panel's only row returns to the list with Input (row 2)
				// highlighted.
				if(MenuPos == 1){
					MenuPos = 0;
					UpdateMenu();
					MenuPos = ScenePos;
					ScenePos = 0;
					UpdateMenu();
				}
			}else if (ScenePos == 3) {

				// Only the confirm row (4) leaves the Audio panel.
				if(MenuPos == 4){

					// Saving happens before the panel closes, and only on this path.
					GlobalData_scr.Save ();

					MenuPos = 0;
					UpdateMenu();
					MenuPos = ScenePos;
					ScenePos = 0;
					UpdateMenu();

				}

			}else if (ScenePos == 4) {

				if(MenuPos == 4){

					MenuPos = 0;
					UpdateMenu();
					MenuPos = ScenePos;
					ScenePos = 0;
					UpdateMenu();

					// The resolution is applied after focus is back on the list; the stored text
					// is turned into numbers here.
					if (resolution == "1920 x 1080"){
						
						Screen.SetResolution(1920, 1080, fullscreen);
						
					}else if (resolution == "1600 x 900"){
						
						Screen.SetResolution(1600, 900, fullscreen);
						
					}else if (resolution == "1366 x 768"){
						
						Screen.SetResolution(1366, 768, fullscreen);
						
					}else if (resolution == "1360 x 768"){
						
						Screen.SetResolution(1360, 768, fullscreen);
						
					}else if (resolution == "1280 x 720"){
						
						Screen.SetResolution(1280, 720, fullscreen);
						
					}else {
						
						// This branch is reached when the text is still an unlisted startup size.
						// It makes two calls: 1280x720 first, then the Screen.width and
						// Screen.height values read at that moment.
						Screen.SetResolution(1280, 720, fullscreen);
						Screen.SetResolution(Screen.width, Screen.height, fullscreen);
						
					}
				}

			}
		}
	}
}
