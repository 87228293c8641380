using UnityEngine;
using Xunit;

public class IntroTests : SceneTest
{
	[Fact]
	public void FirstRunWritesDefaultsAndALaterRunLoadsTheSavedProgress()
	{
		Scenes.Intro();
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("HasRun"));
		Assert.Equal(100, PlayerPrefs.GetInt("MusicVolume"));
		Assert.Equal(0, GlobalData_scr.CurrentLevel);

		GlobalData_scr.CurrentLevel = 4;
		GlobalData_scr.CurrentChapter = 1;
		GlobalData_scr.MusicVolume = 30;
		GlobalData_scr.Save();

		// a new run: only the file remembers
		GlobalData_scr.CurrentLevel = GlobalData_scr.CurrentChapter = GlobalData_scr.UnlockedLevel = 0;
		GlobalData_scr.MusicVolume = 100;
		Engine.Reset();
		Scenes.Intro();
		Engine.Frame();
		Assert.Equal(new[] { 4, 1, 4, 30 }, new[] { GlobalData_scr.CurrentLevel, GlobalData_scr.CurrentChapter, GlobalData_scr.UnlockedLevel, GlobalData_scr.MusicVolume });
	}

	[Fact]
	public void IntroFadesInAndReturnStartsChapterOneForANewPlayer()
	{
		Scenes.Intro();
		Engine.SceneBuilder = Scenes.Load;
		Engine.Frame();
		OBLELOR_FadeScreen_scr fade = Get<OBLELOR_FadeScreen_scr>("GO_SYSTEM");
		Assert.InRange(fade.ScreenOverlayColor.a, 0.98f, 1);
		Frames(121);
		Assert.Equal(new Color(0, 0, 0, 0), fade.ScreenOverlayColor);

		Engine.Frame(KeyCode.Return);
		Assert.Equal("1Level_Scene", Application.loadedLevelName);
		Assert.Equal(1, GlobalData_scr.CurrentChapter);
		Assert.NotNull(GameObject.Find("Player1"));
	}

	[Fact]
	public void WithProgressReturnOpensTheMainMenuAndRResetsTheSaveAndQuits()
	{
		GlobalData_scr.CurrentLevel = 3;
		Scenes.Intro();
		Frames(2);
		Engine.Frame(KeyCode.Return);
		Assert.Equal("MainMenu_Scene", Application.loadedLevelName);

		Engine.Reset();
		Scenes.Intro();
		Frames(2);
		Engine.Frame(KeyCode.R);
		Assert.True(Engine.QuitRequested);
		Engine.Reset();
		Assert.Equal(0, PlayerPrefs.GetInt("HasRun"));
	}
}
