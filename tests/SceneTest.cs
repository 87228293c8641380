using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run: an empty scene, PlayerPrefs in a folder of their own, the intro's data.
public abstract class SceneTest
{
	protected SceneTest()
	{
		string folder = Path.Combine(Path.GetTempPath(), "redladder-" + Guid.NewGuid());
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		Engine.Reset();
		new GameObject("GO_SYSTEM").AddComponent<GlobalData_scr>();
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
		Engine.SceneBuilder = Scenes.Load;
		Scenes.Level();
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// a menu item: text with a Border child
	protected static GameObject Text(string name, GameObject parent = null, float y = 0)
	{
		GameObject go = Make(name, parent);
		go.transform.position = new Vector3(0, y, 0);
		go.AddComponent<TextMesh>();
		go.AddComponent<MeshRenderer>();
		Make("Border", go).AddComponent<SpriteRenderer>();
		return go;
	}
}
