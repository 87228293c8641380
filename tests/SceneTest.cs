using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run: an empty scene, PlayerPrefs in a folder of their own, the intro's data.
public abstract class SceneTest
{
	protected SceneTest()
	{
		// A fresh folder per test, made current, keeps each test's PlayerPrefs apart. Static state
		// and the current directory are shared by the process, so tests run one at a time.
		string folder = Path.Combine(Path.GetTempPath(), "redladder-" + Guid.NewGuid());
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		Engine.Reset();
		new GameObject("GO_SYSTEM").AddComponent<GlobalData_scr>();
		// One frame lets GlobalData load. The reset and the fields below then give every test the
		// same start, whatever was loaded.
		Engine.Frame();
		Engine.Reset();
		GlobalData_scr.CurrentLevel = GlobalData_scr.CurrentChapter = 0;
		GlobalData_scr.UnlockedLevel = GlobalData_scr.UnlockedChapter = 0;
		GlobalData_scr.MusicVolume = GlobalData_scr.SFXVolume = 100;
	}

	protected static void Frames(int count, params KeyCode[] held)
	{
		for (int i = 0; i < count; i++) Engine.Frame(held);
	}

	// the example's level, loaded as "1Level_Scene"
	protected static void Level()
	{
		Engine.Reset("1Level_Scene");
		// Later loads rebuild their scene through Scenes.Load.
		Engine.SceneBuilder = Scenes.Load;
		Scenes.Level();
	}

	protected static T Get<T>(string name) where T : Component
	{
		// GameObject.Find sees only active objects, so a missing name fails here with a null
		// reference.
		return GameObject.Find(name).GetComponent<T>();
	}
}
