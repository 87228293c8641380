/*
 * Checks that GlobalData_scr.Save raises the unlocked level and chapter to the current ones, never
 * lowers them, and writes all six values to PlayerPrefs. Engine.Reset comes before the read-back,
 * so the values must come from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : SceneTest
{
	[Fact]
	public void SaveUnlocksTheReachedLevelAndChapterAndStoresEveryValue()
	{
		GlobalData_scr.CurrentLevel = 3;
		GlobalData_scr.CurrentChapter = 2;
		GlobalData_scr.MusicVolume = 40;
		GlobalData_scr.SFXVolume = 70;
		GlobalData_scr.Save();
		Assert.Equal(3, GlobalData_scr.UnlockedLevel);
		Assert.Equal(2, GlobalData_scr.UnlockedChapter);

		// an earlier level keeps what is unlocked
		GlobalData_scr.CurrentLevel = 1;
		GlobalData_scr.Save();
		Assert.Equal(3, GlobalData_scr.UnlockedLevel);

		Engine.Reset();
		string[] keys = { "LevelNumber", "ChapterNumber", "UnlockedLevel", "UnlockedChapter", "MusicVolume", "SFXVolume" };
		Assert.Equal(new[] { 1, 2, 3, 2, 40, 70 }, System.Array.ConvertAll(keys, PlayerPrefs.GetInt));
	}
}
