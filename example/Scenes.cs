/*
 * Turns a scene name into a set of GameObjects. Load picks the builder for the name, and each
 * builder places named objects, with the components and tuned fields that the game's scripts look
 * up, through the helpers Make, Box, Items, Player and Camera. Intro is called directly for the
 * first scene, and Load is then handed to the engine so that every scene the scripts load is built
 * here. Each object joins the engine's object list as soon as it is constructed, so the order of
 * creation inside a builder is also the order in which GameObject.Find searches.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The scenes that Unity would load, built in code (the game's scenes are not in this repository).
public static class Scenes
{
	// the host's scene builder: the scenes that the game's scripts load by name; any other is only printed
	public static void Load(string level)
	{
		if (level == "MainMenu_Scene") MainMenu();
		else if (level == "ChapterSelect_Scene") ChapterSelect();
		else if (Enumerable.Range(1, 5).Any(chapter => level == "LevelSelect" + chapter + "_Scene")) LevelSelect();
		else if (level == "Settings_Scene") Settings();
		else if (level == "DemoEnd_Scene") DemoEnd();
		else if (level != "" && new[] { GlobalData_scr.CH1LevelNames, GlobalData_scr.CH2LevelNames, GlobalData_scr.CH3LevelNames }
			.Any(names => Array.IndexOf(names, level) > 0)) Level();
		else Console.WriteLine(level + ": no scene here");
	}

	public static void Intro()
	{
		GameObject system = new GameObject("GO_SYSTEM");
		system.AddComponent<OBLELOR_FadeScreen_scr>();
		system.AddComponent<Initialization>();
		system.AddComponent<GlobalData_scr>();
		system.AddComponent<Intro_scr>();
		GameObject music = new GameObject("GlobalMusic");
		music.AddComponent<AudioSource>();
		Placeholders(music.AddComponent<GlobalMusic_scr>());
		Camera();
	}

	public static void Level()
	{
		// The floor is one unit tall and centred 0.5 below zero, so its top face is at y 0. It
		// spans x from -20 to 20.
		Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 1)).tag = "Solid";
		Player("Player1", -1);
		Player("Player2", 1);
		// Both goals are triggers, so Physics.Step never stops a player on them and reports the
		// overlaps only as trigger messages.
		Box("OBJ_Player1Goal", new Vector3(6, 0.5f, 0), new Vector3(1, 1, 1), true).AddComponent<OBLELOR_CollisionInfo_scr>();
		Box("OBJ_Player2Goal", new Vector3(8, 0.5f, 0), new Vector3(1, 1, 1), true).AddComponent<OBLELOR_CollisionInfo_scr>();

		GameObject system = new GameObject("GO_SYSTEM");
		system.AddComponent<OBLELOR_FadeScreen_scr>();
		system.AddComponent<InGameUI_scr>();
		PlayerControl_scr control = system.AddComponent<PlayerControl_scr>();
		control.Player1HSpeed = control.Player2HSpeed = 10;
		control.Player1VSpeed = control.Player2VSpeed = 3;
		control.Player1Acceleration = control.Player2Acceleration = 60;
		control.Player1GravityForce = control.Player2GravityForce = 0.5f;
		control.Player1JumpForce = control.Player2JumpForce = 8;
		control.Player1MinJumpForce = control.Player2MinJumpForce = 3;
		system.AddComponent<Animation_scr>();
		LevelTransition_scr transition = system.AddComponent<LevelTransition_scr>();
		transition.LevelCap = 10;
		transition.OpenSound = new AudioClip("Open", 0.5f);

		GameObject menu = new GameObject("PauseMenu");
		// The arrow starts at (-2, 1), beside the first item, and the header sits above the items
		// at y 2. Items puts Resume, Restart and Exit at y 1, 0 and -1 under the same parent.
		Make("Arrow", menu, -2, 1).AddComponent<SpriteRenderer>();
		Make("Background", menu).AddComponent<SpriteRenderer>();
		Make("txt_Header", menu, 0, 2).AddComponent<MeshRenderer>();
		Items(menu, 1, "txt_Resume", "txt_Restart", "txt_Exit");

		GameObject camera = Camera();
		camera.AddComponent<MainCamera_scr>();
		camera.AddComponent<OBLELOR_Screenshake_scr>();
		for (int i = 0; i < 10; i++) camera.AddComponent<AudioSource>();
		Placeholders(camera.AddComponent<Audio_scr>());
	}

	public static void MainMenu()
	{
		Make("Arrow").AddComponent<SpriteRenderer>();
		Items(null, 0, "txt_Story", "txt_Settings", "txt_Multiplayer", "txt_Credits", "txt_Exit");
		Make("GO_SYSTEM").AddComponent<MainMenu_scr>();
	}

	public static void ChapterSelect()
	{
		Make("OpacityFilter1");
		Make("OpacityFilter2");
		Make("Arrow").AddComponent<SpriteRenderer>();
		Make("Arrow2").AddComponent<SpriteRenderer>();
		Items(Make("ChapterMenu"), 0, "txt_Chapter1", "txt_Chapter2", "txt_Chapter3", "txt_Chapter4", "txt_Chapter5", "txt_Back2");
		// These items have no parent, so they sit at the scene root at y 0 down to -3.
		Items(null, 0, "txt_Continue", "txt_NewGame", "txt_ChapterSelect", "txt_Back");
		Make("GO_SYSTEM").AddComponent<ChapterSelect_scr>();
	}

	public static void LevelSelect()
	{
		Make("Arrow");
		Make("txt_LevelNumber").AddComponent<TextMesh>();
		Make("LevelPortraitsCollection");
		// There are eleven slots, LevelSelectObject_0 to LevelSelectObject_10, each with its own
		// renderer.
		for (int i = 0; i < 11; i++) Make("LevelSelectObject_" + i).AddComponent<SpriteRenderer>();
		LevelSelect_scr menu = Make("GO_SYSTEM").AddComponent<LevelSelect_scr>();
		// blank placeholder sprites
		menu.SpriteSelected = new Sprite();
		menu.SpriteUnlocked = new Sprite();
		menu.SpriteLocked = new Sprite();
	}

	public static void Settings()
	{
		Make("Arrow").AddComponent<SpriteRenderer>();
		Make("Arrow2").AddComponent<SpriteRenderer>();
		Make("OpacityFilter1");
		Make("OpacityFilter2");
		Items(null, 0, "txt_Gameplay", "txt_Input", "txt_Audio", "txt_Video", "txt_Back");
		Make("GameplayMenu");
		Items(Make("InputMenu"), 0, "txt_Option1");
		foreach (string name in new[] { "AudioMenu", "VideoMenu" })
		{
			GameObject menu = Make(name);
			Items(menu, 0, "txt_Option1", "txt_Option2", "txt_Option3", "txt_Option4");
			// Value texts are made only for options 1 to 3, so option 4 of each menu has none.
			for (int i = 1; i < 4; i++) Make("txt_Option" + i + "V", menu).AddComponent<TextMesh>();
		}
		Make("GO_SYSTEM").AddComponent<Settings_scr>();
	}

	public static void DemoEnd()
	{
		Make("Demo").AddComponent<Demo_scr>().delayTime = 0.5f;
	}

	// menu items from the top down, one unit apart: text with a Border child
	static void Items(GameObject parent, float top, params string[] names)
	{
		for (int i = 0; i < names.Length; i++)
		{
			// Item i goes to y = top - i; for example, top 1 with three names gives 1, 0 and -1.
			// With a null parent the items stay at the scene root, where local and world positions
			// are equal.
			GameObject item = Make(names[i], parent, 0, top - i);
			item.AddComponent<TextMesh>();
			item.AddComponent<MeshRenderer>();
			Make("Border", item).AddComponent<SpriteRenderer>();
		}
	}

	static GameObject Camera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		// The camera is tagged MainCamera so that Camera.main finds it. An orthographicSize of 3.5
		// makes the view 7 units tall, from y -3.5 to 3.5 around the camera.
		camera.AddComponent<Camera>().orthographicSize = 3.5f;
		return camera;
	}

	public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		// The position is the box's centre and size is its full extent; for example, a size of 40
		// at x 0 spans -20 to 20.
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	// a little taller than 0.5: the ground rays start 0.25 from the centre and reach 0.1 further
	static void Player(string name, float x)
	{
		// The box is centred at y 0.3 and is 0.6 tall, so it spans 0 to 0.6 and rests on the
		// floor's top at 0. The rays start at 0.05, inside the player's own box, which Raycast
		// skips because the origin lies inside it, and they end at -0.05, inside the floor.
		GameObject player = Box(name, new Vector3(x, 0.3f, 0), new Vector3(0.5f, 0.6f, 1));
		player.tag = "Player";
		// With gravity off, Physics.Step moves this body only by the velocity and force set on it.
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<Animator>();
		Make("BloodSpatter", player).AddComponent<ParticleSystem>();
		BoxCollider wall = Make("BodyWall", player).AddComponent<BoxCollider>();
		wall.size = new Vector3(0.4f, 0.4f, 1);
		// in the game the body wall meets only boxes (a layer of its own); the stand-in has no layers, so it stays off
		wall.enabled = false;
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The parent is set before localPosition because the parent setter keeps the world
		// position. Setting x and y afterwards makes them relative to the parent, and z is always
		// 0.
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// blank placeholder clips for a script's sounds
	static void Placeholders(MonoBehaviour sounds)
	{
		// Each single AudioClip field gets a fresh clip named after the field, built with 60. The
		// elements of each AudioClip[] field that already holds an array are replaced by clips
		// named with the field name plus the index, built with 0.2. A null array is skipped, and
		// an array keeps its length.
		foreach (FieldInfo field in sounds.GetType().GetFields())
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip(field.Name, 60));
			AudioClip[] clips = field.GetValue(sounds) as AudioClip[];
			for (int i = 0; clips != null && i < clips.Length; i++) clips[i] = new AudioClip(field.Name + i, 0.2f);
		}
	}
}
