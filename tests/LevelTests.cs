using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	GameObject player1, player2;
	PlayerControl_scr control;

	void Start()
	{
		Level();
		player1 = GameObject.Find("Player1");
		player2 = GameObject.Find("Player2");
		control = Get<PlayerControl_scr>("GO_SYSTEM");
	}

	static GameObject Trigger(string name, float x, float y, float width = 1, float height = 1)
	{
		return Scenes.Box(name, new Vector3(x, y, 0), new Vector3(width, height, 1), true);
	}

	static AudioSource Playing(string clip)
	{
		return GameObject.Find("Main Camera").GetComponents<AudioSource>().FirstOrDefault(a => a.isPlaying && a.clip.name.StartsWith(clip));
	}

	[Fact]
	public void AnimationFollowsSpeedGroundAndDirection()
	{
		Start();
		Frames(2);
		Frames(30, KeyCode.RightArrow);
		Assert.Equal("Jane_Running", player1.GetComponent<Animator>().state);
		Assert.Equal("Montez_Running", player2.GetComponent<Animator>().state);
		Assert.Equal(Vector3.zero, player1.transform.localEulerAngles);
		Frames(40);
		Assert.Equal("Jane_Idle", player1.GetComponent<Animator>().state);
		Assert.Equal("Montez_Idle", player2.GetComponent<Animator>().state);
		Frames(5, KeyCode.LeftArrow);
		Assert.Equal(180, player1.transform.localEulerAngles.y);
		Engine.Frame(KeyCode.Space);
		Assert.Equal("Jane_Jumping", player1.GetComponent<Animator>().state);
	}

	[Fact]
	public void FootstepsAndJumpsPlayOnAFreeChannelAndMusicSurvivesALevelLoad()
	{
		Scenes.Intro();
		GlobalMusic_scr music = Get<GlobalMusic_scr>("GlobalMusic");
		music.Track1 = new AudioClip("Track1", 1);
		Engine.SceneBuilder = Scenes.Load;
		Frames(2);
		GlobalData_scr.MusicVolume = 50;
		Engine.Frame(KeyCode.Return);
		Frames(2);
		Assert.True(music.audio.isPlaying);
		Assert.Equal(0.5f, music.audio.volume);
		Frames(20, KeyCode.RightArrow);
		Assert.Equal(0.1f, Playing("WalkCycle").volume);
		Engine.Frame(KeyCode.Space);
		Assert.Equal(0.8f, Playing("JumpCycle").volume);

		music.Play(music.Track1, 1);
		Frames(40);
		Assert.False(music.audio.isPlaying);
		music.Play(music.Track2, 1);
		Assert.Equal("Track2", music.audio.clip.name);
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void LadderTakesAPlayerWhoPressesUpClimbsToTheTopAndLetsGoOutside()
	{
		Start();
		Trigger("Ladder", -1, 1.5f, 1, 3).AddComponent<Ladder_scr>();
		Trigger("LadderTop", -1, 3.2f, 1, 0.4f).AddComponent<LadderTriggerTop_scr>();
		Frames(2);
		Assert.True(control.Player1WantsToBeOnLadder);
		Frames(60, KeyCode.UpArrow);
		Assert.True(control.Player1IsOnLadder);
		Assert.True(control.Player1AtTopLadder);
		float top = player1.transform.position.y;
		Assert.InRange(top, 2.7f, 3);
		Frames(10, KeyCode.UpArrow);
		Assert.Equal(top, player1.transform.position.y);
		Assert.Equal(0.3f, player2.transform.position.y, 3);

		player1.transform.position = new Vector3(-4, 0.3f, 0);
		Engine.Frame();
		Assert.False(control.Player1IsOnLadder);
		Assert.False(control.Player1WantsToBeOnLadder);
	}

	[Fact]
	public void SawAndSpikesPlayTheDeathAndReloadTheLevel()
	{
		Start();
		Trigger("Saw", 3, 0.5f).AddComponent<Saw_scr>();
		Frames(2);
		player1.transform.position = new Vector3(3, 0.3f, 0);
		Engine.Frame();
		Assert.True(Get<Animation_scr>("GO_SYSTEM").isDying);
		Assert.True(player2.transform.Find("BloodSpatter").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(Get<OBLELOR_Screenshake_scr>("Main Camera").ShakeFrames > 60);
		Frames(62);
		Assert.Null(GameObject.Find("Saw"));
		Assert.Equal("1Level_Scene", Application.loadedLevelName);
		Assert.True(player1 == null);

		// the reloaded level
		Trigger("Spikes", 3, 0.5f).AddComponent<Spike_scr>();
		player2 = GameObject.Find("Player2");
		Frames(2);
		Assert.False(Get<Animation_scr>("GO_SYSTEM").isDying);
		player2.transform.position = new Vector3(3, 0.3f, 0);
		Engine.Frame();
		Assert.True(Get<Animation_scr>("GO_SYSTEM").isDying);
		Frames(31);
		Assert.True(player2 == null);
	}

	[Fact]
	public void LeverMovesItsGatesAndBackWhileTheCameraShakes()
	{
		Start();
		GameObject gate = Scenes.Box("Gate", new Vector3(3, 1, 0), new Vector3(0.5f, 2, 1)), sideways = Scenes.Make("Sideways", null, 5, 4);
		Lever_scr lever = Trigger("Lever", -1, 0.5f).AddComponent<Lever_scr>();
		lever.MoveableGates = new[] { gate, sideways };
		lever.GateDeltaMovement = new[] { new Vector3(0, 2, 0), new Vector3(3, 0, 0) };
		lever.RunTime = 1;
		Frames(2);
		OBLELOR_Screenshake_scr shake = Get<OBLELOR_Screenshake_scr>("Main Camera");
		Engine.Frame(KeyCode.E);
		Frames(10);
		Assert.InRange(gate.transform.position.y, 1.3f, 2.5f);
		Assert.True(shake.ShakeFrames > 0);
		// half the run time, half the way
		Frames(20);
		Assert.InRange(sideways.transform.position.x, 6.3f, 6.7f);
		Frames(40);
		Assert.Equal(3, gate.transform.position.y, 1);
		Assert.Equal(8, sideways.transform.position.x, 1);
		Assert.Equal(0, shake.ShakeFrames);
		Engine.Frame(KeyCode.E);
		Frames(60);
		Assert.Equal(1, gate.transform.position.y, 1);
		Assert.Equal(5, sideways.transform.position.x, 1);
	}

	[Fact]
	public void GravityFlipperFlipsOncePerTouchOneOrBothPlayers()
	{
		Start();
		GameObject flipper = Scenes.Make("Flipper"), global = Scenes.Make("GlobalFlipper");
		Trigger("Collider", -1, 0.3f).transform.parent = flipper.transform;
		Trigger("Collider", 1, 0.3f).transform.parent = global.transform;
		flipper.AddComponent<GravityFlipper_scr>();
		global.AddComponent<GravityFlipper_scr>().GlobalFlip = true;
		foreach (GameObject collider in new[] { flipper, global }.Select(f => f.transform.Find("Collider").gameObject))
			collider.AddComponent<OBLELOR_CollisionInfo_scr>();
		Frames(2);
		Frames(3);
		Assert.Equal(new[] { 0.5f, 8, 3 }, new[] { control.Player1GravityForce, control.Player1JumpForce, control.Player1MinJumpForce });
		Assert.Equal(new[] { -0.5f, -8, -3 }, new[] { control.Player2GravityForce, control.Player2JumpForce, control.Player2MinJumpForce });
	}

	[Fact]
	public void DirectionFlipReversesAPlayerAndTreadmillsAddTheirSpeed()
	{
		Start();
		Trigger("Flip", -1, 0.3f).AddComponent<DirectionFlip_scr>();
		Frames(2);
		Assert.Equal(new[] { -10f, -60 }, new[] { control.Player1HSpeed, control.Player1Acceleration });
		Assert.Equal(10, control.Player2HSpeed);
		Frames(30, KeyCode.RightArrow);
		Assert.True(player1.transform.position.x < -1.5f);
		Assert.True(player2.transform.position.x > 1.5f);

		TredmillBehav_Scr treadmill = Trigger("Treadmill", 0, 0.3f, 20).AddComponent<TredmillBehav_Scr>();
		Frames(40);
		float x1 = player1.transform.position.x, x2 = player2.transform.position.x;
		Frames(20);
		Assert.Equal(x1 + 1, player1.transform.position.x, 1);
		treadmill.GlobalEffect = true;
		treadmill.transform.position = new Vector3(-8, 0.3f, 0);
		Frames(20);
		Assert.Equal(x2 + 2, player2.transform.position.x, 1);
	}

	static GameObject Crate(string name, float x, string handle)
	{
		GameObject crate = Scenes.Box(name, new Vector3(x, 0.5f, 0), new Vector3(1, 1, 1));
		crate.AddComponent<Rigidbody>();
		Trigger(handle, x, 0.5f, 1.6f, 1.2f).transform.parent = crate.transform;
		return crate;
	}

	[Fact]
	public void BoxesArePushedPulledAndCarriedThenThrown()
	{
		Start();
		GameObject push = Crate("PushCrate", -2, "Push"), pull = Crate("PullCrate", 2, "Pull");
		push.transform.Find("Push").gameObject.AddComponent<PushBox_scr>();
		pull.transform.Find("Pull").gameObject.AddComponent<PullBox_scr>();
		Frames(2);
		Frames(30, KeyCode.LeftArrow);
		Assert.True(push.transform.position.x < -2.3f);
		Assert.Equal(2, pull.transform.position.x, 3);
		player1.transform.position = new Vector3(2.9f, 0.3f, 0);
		Frames(30, KeyCode.RightArrow, KeyCode.LeftControl);
		Assert.True(pull.transform.position.x > 2.3f);

		GameObject crate = Crate("Crate", player1.transform.position.x + 0.9f, "Grab");
		crate.transform.Find("Grab").gameObject.AddComponent<PushPull_scr>();
		Frames(2);
		Engine.Frame(KeyCode.E);
		Assert.Equal(player1.transform, crate.transform.parent);
		Frames(20, KeyCode.RightArrow);
		Assert.Equal(player1.transform.position + new Vector3(0, 1, 0), crate.transform.position);
		Engine.Frame(KeyCode.E);
		Frames(10);
		Assert.Null(crate.transform.parent);
		Assert.True(crate.GetComponent<Rigidbody>().velocity.x > 2);
		Assert.True(crate.transform.position.x > player1.transform.position.x + 0.1f);

		// a flip turns Jane round: Montez carries a box and throws it the way he faces
		Object.Destroy(crate);
		player1.transform.position = new Vector3(10, 0.3f, 0);
		player2.transform.position = new Vector3(12, 0.3f, 0);
		Trigger("Flip", 10, 0.3f).AddComponent<DirectionFlip_scr>();
		Frames(10, KeyCode.RightArrow);
		Frames(10);
		crate = Crate("Crate", player2.transform.position.x + 0.9f, "Grab");
		crate.transform.Find("Grab").gameObject.AddComponent<PushPull_scr>();
		Frames(2);
		Engine.Frame(KeyCode.E);
		Assert.Equal(player2.transform, crate.transform.parent);
		Engine.Frame();
		Engine.Frame(KeyCode.E);
		Frames(10);
		Assert.True(crate.GetComponent<Rigidbody>().velocity.x > 2);
	}

	[Fact]
	public void PlatePlatformTrapDoorAndShownObjectAnswerThePlayers()
	{
		Start();
		PushPlate_scr plate = Trigger("Plate", -1, 0.1f, 0.6f, 0.2f).AddComponent<PushPlate_scr>();
		GameObject trap = Scenes.Make("Trap");
		Scenes.Make("Particles", trap).AddComponent<ParticleSystem>();
		Trigger("Stasis", -1, 0.3f).transform.parent = trap.transform;
		Trap_scr stasis = trap.transform.Find("Stasis").gameObject.AddComponent<Trap_scr>();
		GameObject door = Scenes.Box("Door", new Vector3(6, 0.5f, 0), new Vector3(1, 1, 1));
		Trigger("Filter", 6, 0.5f).transform.parent = door.transform;
		door.transform.Find("Filter").gameObject.AddComponent<RedFilterDoor_scr>();
		GameObject through = Scenes.Box("JumpThrough", new Vector3(1, 0.7f, 0), new Vector3(1.2f, 0.2f, 1));
		through.tag = "Solid";
		through.AddComponent<JumpThrough_scr>();
		GameObject shown = Scenes.Make("Shown");
		EnableGO_scr both = Trigger("Both", 0, 0.3f, 4).AddComponent<EnableGO_scr>();
		both.gameObjectToChange = shown;
		both.Show = true;
		PushPlate_scr shared = Trigger("SharedPlate", 0, 0.1f, 3, 0.2f).AddComponent<PushPlate_scr>();
		Frames(2);
		Assert.True(plate.Active);
		Assert.True(shown.activeSelf);
		shown.SetActive(false);

		Engine.Frame(KeyCode.E);
		Assert.Equal(new Color(255, 0, 0, 1), trap.transform.Find("Particles").GetComponent<ParticleSystem>().startColor);
		Frames(20, KeyCode.RightArrow);
		Assert.Equal(new Vector3(-1, 0.3f, 0), player1.transform.position);
		Assert.True(player2.transform.position.x > 1.5f);
		// Montez has left the shared plate; Jane, held, still stands on it
		Assert.True(shared.Active);
		Engine.Frame(KeyCode.E);
		Frames(40, KeyCode.LeftArrow);
		Assert.False(plate.Active);
		Assert.False(stasis.StunActive);
		Assert.False(shown.activeSelf);

		player2.transform.position = new Vector3(1, 0.3f, 0);
		Frames(20, KeyCode.Space);
		Frames(40);
		Assert.InRange(player2.transform.position.y, 1.1f, 1.16f);
		Assert.True(control.IsPlayer2Onground());

		player2.transform.position = new Vector3(6, 0.5f, 0);
		Engine.Frame();
		Assert.False(door.GetComponent<BoxCollider>().enabled);
		player1.transform.position = new Vector3(6, 0.5f, 0);
		Engine.Frame();
		Assert.True(door.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void MovingPlatformGoesToAndFroCarryingAPlayerAndParallaxFollowsTheCamera()
	{
		Start();
		GameObject platform = Scenes.Box("Platform", new Vector3(-1, 1, 0), new Vector3(2, 0.2f, 1));
		platform.tag = "Solid";
		platform.AddComponent<Rigidbody>().isKinematic = true;
		Trigger("Carrier", -1, 1.4f, 2, 0.6f).transform.parent = platform.transform;
		platform.transform.Find("Carrier").gameObject.AddComponent<Parenting_scr>();
		MovingPlatform_scr mover = platform.AddComponent<MovingPlatform_scr>();
		mover.Distance = 2;
		mover.Runtime = 1;
		mover.MoveActive = true;
		Paralax_scr layer = Scenes.Make("Layer").AddComponent<Paralax_scr>();
		layer.ScrollRateX = layer.ScrollRateY = 50;
		player1.transform.position = new Vector3(-1, 1.5f, 0);
		Frames(2);
		Frames(56);
		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 before = camera.position;
		Engine.Frame();
		Vector3 moved = camera.position - before, layerAt = layer.transform.position;
		Engine.Frame();
		Assert.True(moved.x > 0.01f);
		Assert.True(Vector3.Distance(layer.transform.position - layerAt, moved / 2) < 1e-4f);
		Assert.Equal(platform.transform, player1.transform.parent);
		Vector3 riding = player1.transform.localPosition;
		Assert.Equal(1, platform.transform.position.x, 1);
		Assert.Equal(1, player1.transform.position.x, 1);
		Assert.Equal(1.4f, player1.transform.position.y, 1);
		Frames(30);
		Assert.InRange(platform.transform.position.x, -0.2f, 0.2f);
		Assert.Equal(riding.ToString(), player1.transform.localPosition.ToString());
	}

	[Fact]
	public void EyeBossTurnsToThePlayerItSeesAndItsLineEndsWhereItsRayHits()
	{
		Start();
		GameObject boss = Scenes.Make("EyeBoss");
		boss.transform.position = new Vector3(0, 3, 0);
		LineRenderer line = Scenes.Make("LineRenderer", boss).AddComponent<LineRenderer>();
		boss.AddComponent<OBJ_EyeBoss_scr>();
		GameObject wall = Scenes.Box("Wall", new Vector3(0.5f, 1.6f, 0), new Vector3(0.3f, 0.3f, 1));
		Engine.Frame();
		// still turning, its ray meets nothing: the line runs on past the floor's end
		Assert.True(line.GetPosition(1).x < -20);
		Frames(299);
		Assert.Equal(Mathf.Atan2(2.7f, 1) * 180 / Mathf.PI, boss.transform.localEulerAngles.z, 1);
		Assert.Equal(boss.transform.position, line.GetPosition(0));
		Assert.Equal(0.6f, line.GetPosition(1).y, 2);
		Assert.Equal(-0.89f, line.GetPosition(1).x, 2);

		Object.Destroy(wall);
		Frames(300);
		Assert.Equal(Mathf.Atan2(2.7f, -1) * 180 / Mathf.PI, boss.transform.localEulerAngles.z, 1);

		// its bearing crosses 0 degrees: it turns the short way
		boss.transform.position = new Vector3(5, 0.4f, 0);
		Frames(300);
		boss.transform.position = new Vector3(5, 0.2f, 0);
		Frames(10);
		float z = boss.transform.localEulerAngles.z;
		Assert.True(z < 2 || z > 358);
	}

	[Fact]
	public void EffectsFadeTheSpriteAndSetTheShaderBlur()
	{
		SpriteRenderer sprite = Scenes.Make("Glow").AddComponent<SpriteRenderer>();
		sprite.color = new Color(1, 0.5f, 0.5f);
		sprite.gameObject.AddComponent<SmoothFade_scr>().Speed = 0.05f;
		MeshRenderer plane = Scenes.Make("Plane").AddComponent<MeshRenderer>();
		plane.gameObject.AddComponent<BlurControl>();
		MeshRenderer layer = Scenes.Make("Layer").AddComponent<MeshRenderer>();
		layer.enabled = false;
		layer.gameObject.AddComponent<LayerBlurEffect_scr>().BlurIntensity = 3;
		float low = 1, high = 0, h = -1, s = 0, v;
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			HSVColor.ColorToHSV(sprite.color, out h, out s, out v);
			low = Mathf.Min(low, v);
			high = Mathf.Max(high, v);
		}
		Assert.InRange(low, 0.25f, 0.3f);
		Assert.InRange(high, 1, 1.05f);
		Assert.Equal(0, h, 2);
		Assert.Equal(0.5f, s, 2);
		Assert.True(layer.enabled);
		Assert.Equal(3, layer.material.GetFloat("_blurSizeXY"));
		Assert.Equal(101, layer.transform.localScale.x);

		Frames(60, KeyCode.UpArrow);
		Assert.Equal(1, plane.material.GetFloat("_blurSizeXY"), 3);
		Frames(1200, KeyCode.UpArrow);
		Assert.Equal(20, plane.material.GetFloat("_blurSizeXY"));
		Frames(1300, KeyCode.DownArrow);
		Assert.Equal(0, plane.material.GetFloat("_blurSizeXY"));
	}

	[Fact]
	public void TokenAtAndPrefabCollectionHandOnTheirValues()
	{
		Assert.Equal("b", OBLELOR_Collections.TokenAt("a,b,c", 2, ","));
		PrefabCollection_scr prefabs = Scenes.Make("Prefabs").AddComponent<PrefabCollection_scr>();
		prefabs.IPlayer1 = Scenes.Make("Player1").transform;
		prefabs.ITile_Solid = Scenes.Make("Tile").transform;
		Engine.Frame();
		Assert.Equal(prefabs.IPlayer1, PrefabCollection_scr.Player1);
		Assert.Equal(prefabs.ITile_Solid, PrefabCollection_scr.Tile_Solid);
	}
}
