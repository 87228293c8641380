using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Border colour of a settings item that is not highlighted, checked after leaving a submenu.
	/// </summary>
	static readonly Color Dark = new Color(0, 0.12941177f, 0.12941177f);

	[Fact]
	public void MainMenuMovesTheHighlightAndOpensTheChosenScene()
	{
		Open<MainMenu_scr>(Scenes.MainMenu);
		// One Down moves from the first item to the second: its text turns black and its border
		// white, the first item's text goes back to white, and the arrow drops to y = -1.
		Engine.Frame(KeyCode.DownArrow);
		Assert.Equal(Color.black, Get<TextMesh>("txt_Settings").color);
		Assert.Equal(Color.white, GameObject.Find("txt_Settings").transform.Find("Border").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.white, Get<TextMesh>("txt_Story").color);
		Assert.Equal(-1, GameObject.Find("Arrow").transform.position.y);
		Engine.Frame(KeyCode.Return);
		Assert.Equal("Settings_Scene", Application.loadedLevelName);

		Open<MainMenu_scr>(Scenes.MainMenu);
		// Six presses take the highlight from the first item to the last, which quits. The empty
		// frame between presses lets each one register as a new key-down.
		for (int i = 0; i < 6; i++) { Engine.Frame(KeyCode.DownArrow); Engine.Frame(); }
		Engine.Frame(KeyCode.Return);
		Assert.True(Engine.QuitRequested);
		// Reset drops the running state, so reading 100 afterwards shows the quit wrote the volume
		// to PlayerPrefs.
		Engine.Reset();
		Assert.Equal(100, PlayerPrefs.GetInt("MusicVolume"));
	}

	[Fact]
	public void MainMenuMouseHighlightsTheHoveredItemAndClickOpensIt()
	{
		Open<MainMenu_scr>(Scenes.MainMenu);
		// The mouse scripts carry the item positions the keyboard reaches: 2 for Settings, 4 for
		// Credits.
		foreach (string name in new[] { "txt_Settings", "txt_Credits" })
			GameObject.Find(name).AddComponent<MainMenuMouse_scr>().MenuID = name == "txt_Settings" ? 2 : 4;
		// One frame lets the added scripts start before they receive mouse messages.
		Engine.Frame();
		GameObject.Find("txt_Credits").SendMessage("OnMouseEnter");
		Assert.Equal(Color.black, Get<TextMesh>("txt_Credits").color);
		GameObject.Find("txt_Credits").SendMessage("OnMouseExit");
		// Leaving an item with the mouse hides the arrow instead of leaving it on the last item.
		Assert.False(Get<SpriteRenderer>("Arrow").enabled);
		Click("txt_Settings");
		// The load asked for by the click only shows on the following frame.
		Engine.Frame();
		Assert.Equal("Settings_Scene", Application.loadedLevelName);
	}

	// the mouse moves onto the item and clicks it
	static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnMouseEnter");
		GameObject.Find(name).SendMessage("OnMouseDown");
	}

	// builds the menu scene, starts it and returns the menu's script on GO_SYSTEM
	static T Open<T>(System.Action scene) where T : Component
	{
		scene();
		// This single frame runs every script's start-up before the test reads the menu.
		Engine.Frame();
		return Get<T>("GO_SYSTEM");
	}

	[Fact]
	public void ChapterSelectStartsANewGameOrOpensAChapterAndGoesBack()
	{
		Open<ChapterSelect_scr>(Scenes.ChapterSelect);
		// With nothing played yet, the first item starts a new game at level 1 and unlocks it. The
		// reset below shows that chapter 1 was saved.
		Engine.Frame(KeyCode.Return);
		Assert.Equal("1Level_Scene", Application.loadedLevelName);
		Assert.Equal(1, GlobalData_scr.UnlockedLevel);
		Engine.Reset();
		Assert.Equal(1, PlayerPrefs.GetInt("ChapterNumber"));
		// Level 0 again, so the second pass meets the menu with no progress, just as the first
		// pass did.
		GlobalData_scr.CurrentLevel = 0;

		ChapterSelect_scr menu = Open<ChapterSelect_scr>(Scenes.ChapterSelect);
		Engine.Frame(KeyCode.DownArrow);
		Assert.True(GameObject.Find("ChapterMenu").activeSelf);
		Engine.Frame(KeyCode.Return);
		// Return opens the chapter list and Escape leaves it, back at the top level with Chapter
		// Select still highlighted.
		Engine.Frame(KeyCode.Escape);
		Assert.Equal(0, menu.ScenePos);
		Assert.Equal(Color.black, Get<TextMesh>("txt_ChapterSelect").color);
		Engine.Frame(KeyCode.Return);
		Engine.Frame(KeyCode.DownArrow);
		Assert.Equal(Color.black, Get<TextMesh>("txt_Chapter2").color);
		Engine.Frame(KeyCode.Return);
		Assert.Equal("LevelSelect2_Scene", Application.loadedLevelName);
		Assert.Equal(2, GlobalData_scr.CurrentChapter);
	}

	[Fact]
	public void ContinueLoadsTheUnlockedLevelAndTheMouseOpensAChapter()
	{
		// Continue goes by the unlocked level, 3, not by the current one, 2.
		GlobalData_scr.CurrentLevel = 2;
		GlobalData_scr.UnlockedLevel = 3;
		GlobalData_scr.UnlockedChapter = 1;
		Open<ChapterSelect_scr>(Scenes.ChapterSelect);
		Engine.Frame(KeyCode.Return);
		Assert.Equal("3Level_Scene", Application.loadedLevelName);

		GlobalData_scr.UnlockedChapter = 2;
		// Built without Open so the mouse script is attached before the first frame runs.
		Scenes.ChapterSelect();
		GameObject.Find("txt_Continue").AddComponent<ChapterSelectMouse_scr>().MenuID = 1;
		Engine.Frame();
		Click("txt_Continue");
		Engine.Frame();
		// Once chapter 2 is unlocked, Continue no longer loads a level from UnlockedLevel,
		// although that is still 3.
		Assert.Equal("TheLadder_Scene", Application.loadedLevelName);
		Assert.Equal(2, GlobalData_scr.CurrentChapter);

		Scenes.ChapterSelect();
		GameObject.Find("txt_ChapterSelect").AddComponent<ChapterSelectMouse_scr>().MenuID = 3;
		ChapterSelectMouse_scr chapter = GameObject.Find("txt_Chapter3").AddComponent<ChapterSelectMouse_scr>();
		chapter.MenuID = 3;
		// SceneID 1 places the item in the chapter list, the scene position that clicking Chapter
		// Select switches to.
		chapter.SceneID = 1;
		Engine.Frame();
		ChapterSelect_scr menu = Get<ChapterSelect_scr>("GO_SYSTEM");
		Click("txt_ChapterSelect");
		// The click switches the scene position at once, before any frame runs.
		Assert.Equal(1, menu.ScenePos);
		Engine.Frame();
		Click("txt_Chapter3");
		Engine.Frame();
		Assert.Equal("LevelSelect3_Scene", Application.loadedLevelName);
		Assert.Equal(3, GlobalData_scr.CurrentChapter);
	}

	[Fact]
	public void LevelSelectMovesWithinTheUnlockedLevelsAndLoadsTheChosenOne()
	{
		GlobalData_scr.CurrentLevel = GlobalData_scr.CurrentChapter = GlobalData_scr.UnlockedChapter = 1;
		GlobalData_scr.UnlockedLevel = 3;
		LevelSelect_scr menu = Open<LevelSelect_scr>(Scenes.LevelSelect);
		// Level 1 is current and 3 is the highest unlocked, so level 1 shows selected, 3 unlocked
		// and 4 locked.
		Assert.Equal(menu.SpriteSelected, Get<SpriteRenderer>("LevelSelectObject_1").sprite);
		Assert.Equal(menu.SpriteUnlocked, Get<SpriteRenderer>("LevelSelectObject_3").sprite);
		Assert.Equal(menu.SpriteLocked, Get<SpriteRenderer>("LevelSelectObject_4").sprite);

		// Holding Right for 40 frames stops at level 3, the last unlocked one, with the arrow at x
		// = 1.2.
		Frames(40, KeyCode.RightArrow);
		Assert.Equal("3", Get<TextMesh>("txt_LevelNumber").text);
		Assert.Equal(1.2f, GameObject.Find("Arrow").transform.position.x, 3);
		// One wheel step up moves the cursor back one level, from 3 to 2.
		Engine.Wheel = 1;
		Engine.Frame();
		Assert.Equal(2, menu.MenuPos);
		Engine.Frame(KeyCode.Return);
		Assert.Equal("2Level_Scene", Application.loadedLevelName);
		Assert.Equal(2, GlobalData_scr.CurrentLevel);
	}

	/// <summary>
	/// Each key is held for one frame and released for one, so two presses of the same key count
	/// twice.
	/// </summary>
	static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys) { Engine.Frame(key); Engine.Frame(); }
	}

	[Fact]
	public void SettingsChangeTheMusicVolumeAndApplyTheResolution()
	{
		Settings_scr settings = Open<Settings_scr>(Scenes.Settings);
		// Two Downs and Return open the Audio submenu (scene position 3). The last Down reaches
		// the music volume.
		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Return, KeyCode.DownArrow);
		Assert.Equal(3, settings.ScenePos);
		// Held Left lowers the volume by one each frame: 100 - 10 = 90. A single press of Right
		// then adds one back.
		Frames(10, KeyCode.LeftArrow);
		Assert.Equal(90, GlobalData_scr.MusicVolume);
		Assert.Equal("90", GameObject.Find("AudioMenu").transform.Find("txt_Option2V").GetComponent<TextMesh>().text);
		Press(KeyCode.RightArrow);
		Assert.Equal(91, GlobalData_scr.MusicVolume);

		// Back out, open Video, step the resolution once, then change the option below it. Full
		// screen is asserted once the change is applied.
		Press(KeyCode.Escape, KeyCode.DownArrow, KeyCode.Return, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.RightArrow);
		Assert.Equal("1360 x 768", GameObject.Find("VideoMenu").transform.Find("txt_Option1V").GetComponent<TextMesh>().text);
		Press(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Return);
		// Applying sets all three values together and drops back to the top level.
		Assert.Equal(new object[] { 1360, 768, true }, new object[] { Screen.width, Screen.height, Screen.fullScreen });
		Assert.Equal(0, settings.ScenePos);
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsMouseOpensTheHoveredSubMenuAndItsBackReturns()
	{
		Settings_scr settings = Open<Settings_scr>(Scenes.Settings);
		SettingsMouse_scr audio = GameObject.Find("txt_Audio").AddComponent<SettingsMouse_scr>();
		audio.MenuID = 3;
		SettingsMouse_scr back = GameObject.Find("AudioMenu").transform.Find("txt_Option4").gameObject.AddComponent<SettingsMouse_scr>();
		back.MenuID = 4;
		// MenuID 4 with SceneID 3 is the Back item inside the Audio submenu.
		back.SceneID = 3;
		Engine.Frame();
		audio.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal(Color.black, Get<TextMesh>("txt_Audio").color);
		audio.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(3, settings.ScenePos);
		back.gameObject.SendMessage("OnMouseEnter");
		back.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(0, settings.ScenePos);
		Assert.Equal(Dark, Get<TextMesh>("txt_Gameplay").transform.Find("Border").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void PauseMenuStopsThePlayersAndRestartsResumesOrExits()
	{
		GlobalData_scr.CurrentChapter = 1;
		Level();
		InGameUI_scr ui = Get<InGameUI_scr>("GO_SYSTEM");
		Transform player1 = GameObject.Find("Player1").transform;
		// Two frames let the level's scripts start before the pause.
		Frames(2);
		Engine.Frame(KeyCode.Escape);
		Assert.True(ui.IsGamePaused);
		Assert.True(GameObject.Find("PauseMenu").transform.Find("Background").GetComponent<SpriteRenderer>().enabled);
		Assert.True(Screen.showCursor);
		Vector3 still = player1.position;
		// Holding Right for 20 frames while paused leaves the player exactly where it was.
		Frames(20, KeyCode.RightArrow);
		Assert.Equal(still, player1.position);

		// The first pause item resumes the game and hides the cursor again.
		Press(KeyCode.Return);
		Assert.False(ui.IsGamePaused);
		Assert.False(Screen.showCursor);
		Press(KeyCode.Escape, KeyCode.DownArrow, KeyCode.Return);
		// Restart reloads the level. The old UI is destroyed, which Unity's == reports as null,
		// and the new one starts unpaused.
		Assert.True(ui == null);
		Assert.False(Get<InGameUI_scr>("GO_SYSTEM").IsGamePaused);

		// The third item exits to the level select of chapter 1, and that chapter is saved.
		Press(KeyCode.Escape, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.Return);
		Assert.Equal("LevelSelect1_Scene", Application.loadedLevelName);
		Engine.Reset();
		Assert.Equal(1, PlayerPrefs.GetInt("ChapterNumber"));
	}

	[Fact]
	public void PauseMenuMouseRestartsTheLevel()
	{
		Level();
		// The arrow gets a GUI object script here so that its StartPos can be read after the
		// hover.
		GameObject.Find("Arrow").AddComponent<OBLELOR_GUIObject_scr>();
		GameObject restart = GameObject.Find("txt_Restart");
		restart.AddComponent<InGameUIMouse_scr>().MenuID = 2;
		Frames(2);
		Press(KeyCode.Escape);
		restart.SendMessage("OnMouseEnter");
		Assert.Equal(Color.black, restart.GetComponent<TextMesh>().color);
		Assert.Equal(0, GameObject.Find("Arrow").GetComponent<OBLELOR_GUIObject_scr>().StartPos.y);
		restart.SendMessage("OnMouseDown");
		Engine.Frame();
		Assert.True(restart == null);
		Assert.Equal("1Level_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void GuiObjectKeepsItsOffsetFromTheCameraAsItMovesAndZooms()
	{
		GameObject camera = Scenes.Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 2;
		GameObject hud = Scenes.Make("HUD");
		hud.transform.position = new Vector3(1, 2, 5);
		hud.AddComponent<OBLELOR_GUIObject_scr>();
		// Start records the HUD's offset from the camera, (1, 2), at size 2.
		Engine.Frame();
		camera.transform.position = new Vector3(3, -1, 0);
		camera.GetComponent<Camera>().orthographicSize = 4;
		Engine.Frame();
		// Size 4 doubles the view, so the offset doubles to (2, 4) around the camera at (3, -1),
		// giving (5, 3). Z stays 5 and the scale goes from 1 to 2.
		Assert.Equal(new Vector3(5, 3, 5), hud.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), hud.transform.localScale);
	}

	[Fact]
	public void CreditsScrollTheCameraAndEscapeReturnsToTheMainMenu()
	{
		Scenes.Make("Camera");
		Scenes.Make("Credits").AddComponent<Credits_scr>().CameraScrolRate = new Vector3(0, -3, 0);
		// Sixty frames make one second here, so a rate of -3 per second ends at y = -3.
		Frames(60);
		Assert.Equal(-3, GameObject.Find("Camera").transform.position.y, 3);
		Engine.Frame(KeyCode.Escape);
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void DemoEndIgnoresKeysBeforeItsDelayThenOpensTheAddressAndQuits()
	{
		Scenes.DemoEnd();
		// A press right at the start falls inside the delay and is ignored.
		Press(KeyCode.Space);
		Assert.Null(Engine.OpenedURL);
		Frames(30);
		Engine.Frame(KeyCode.Space);
		Assert.Equal("www.studio-site.example", Engine.OpenedURL);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void EndLevelScalingShrinksEachLevelAndDestroysItOnceSmall()
	{
		GameObject big = Scenes.Make("Level1"), small = Scenes.Make("Level2");
		small.transform.localScale = new Vector3(0.006f, 0.006f, 1);
		EndLevelScaling_scr scaling = Scenes.Make("End").AddComponent<EndLevelScaling_scr>();
		scaling.ScaleRate = 0.5f;
		scaling.Levels = new[] { big, small };
		// Scaling at rate 0.5 takes the big level to 0.5. The small one, already at 0.006, is
		// destroyed on the first frame.
		Engine.Frame();
		Assert.Equal(0.5f, big.transform.localScale.x);
		Assert.True(small == null);
		// Eight more halvings take 0.5 to about 0.002, below the 0.006 the small level started
		// from.
		Frames(8);
		Assert.True(big == null);
	}
}
