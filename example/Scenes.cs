using System;
using System.Reflection;
using UnityEngine;

// The scenes that Unity would load, built in code (the game's scenes are not in this repository).
public static class Scenes
{
	// the host's scene builder: chapter 1's levels have a small level here, other scenes are only printed
	public static void Load(string level)
	{
		if (Array.IndexOf(GlobalData_scr.CH1LevelNames, level) > 0) Level();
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
		Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 1)).tag = "Solid";
		Player("Player1", -1);
		Player("Player2", 1);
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
		Child("Arrow", menu, -2, 1).AddComponent<SpriteRenderer>();
		Child("Background", menu, 0, 0).AddComponent<SpriteRenderer>();
		Child("txt_Header", menu, 0, 2).AddComponent<MeshRenderer>();
		string[] items = { "txt_Resume", "txt_Restart", "txt_Exit" };
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = Child(items[i], menu, 0, 1 - i);
			item.AddComponent<TextMesh>();
			item.AddComponent<MeshRenderer>();
			Child("Border", item, 0, 0).AddComponent<SpriteRenderer>();
		}

		GameObject camera = Camera();
		camera.AddComponent<MainCamera_scr>();
		camera.AddComponent<OBLELOR_Screenshake_scr>();
		for (int i = 0; i < 10; i++) camera.AddComponent<AudioSource>();
		Placeholders(camera.AddComponent<Audio_scr>());
	}

	static GameObject Camera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 3.5f;
		return camera;
	}

	public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	// a little taller than 0.5: the ground rays start 0.25 from the centre and reach 0.1 further
	static void Player(string name, float x)
	{
		GameObject player = Box(name, new Vector3(x, 0.3f, 0), new Vector3(0.5f, 0.6f, 1));
		player.tag = "Player";
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<Animator>();
		Child("BloodSpatter", player, 0, 0).AddComponent<ParticleSystem>();
		BoxCollider wall = Child("BodyWall", player, 0, 0).AddComponent<BoxCollider>();
		wall.size = new Vector3(0.4f, 0.4f, 1);
		// in the game the body wall meets only boxes (a layer of its own); the stand-in has no layers, so it stays off
		wall.enabled = false;
	}

	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	// blank placeholder clips for a script's sounds
	static void Placeholders(MonoBehaviour sounds)
	{
		foreach (FieldInfo field in sounds.GetType().GetFields())
		{
			if (field.FieldType == typeof(AudioClip)) field.SetValue(sounds, new AudioClip(field.Name, 60));
			AudioClip[] clips = field.GetValue(sounds) as AudioClip[];
			for (int i = 0; clips != null && i < clips.Length; i++) clips[i] = new AudioClip(field.Name + i, 0.2f);
		}
	}
}
