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
		GameObject gate = Scenes.Box("Gate", new Vector3(3, 1, 0), new Vector3(0.5f, 2, 1));
		Lever_scr lever = Trigger("Lever", -1, 0.5f).AddComponent<Lever_scr>();
		lever.MoveableGates = new[] { gate };
		lever.GateDeltaMovement = new[] { new Vector3(0, 2, 0) };
		lever.RunTime = 1;
		Frames(2);
		OBLELOR_Screenshake_scr shake = Get<OBLELOR_Screenshake_scr>("Main Camera");
		Engine.Frame(KeyCode.E);
		Frames(10);
		Assert.InRange(gate.transform.position.y, 1.3f, 2.5f);
		Assert.True(shake.ShakeFrames > 0);
		Frames(60);
		Assert.Equal(3, gate.transform.position.y, 1);
		Assert.Equal(0, shake.ShakeFrames);
		Engine.Frame(KeyCode.E);
		Frames(60);
		Assert.Equal(1, gate.transform.position.y, 1);
	}

	[Fact]
	public void GravityFlipperFlipsOncePerTouchOneOrBothPlayers()
	{
		Start();
		GameObject flipper = Make("Flipper"), global = Make("GlobalFlipper");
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
		Assert.Equal(new[] { -4f, -40 }, new[] { control.Player1HSpeed, control.Player1Acceleration });
		Assert.Equal(4, control.Player2HSpeed);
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
}
