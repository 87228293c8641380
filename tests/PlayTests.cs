/*
 * Xunit tests that drive a loaded level one frame at a time with held keys, then assert on player
 * movement, the camera, level transitions and saved PlayerPrefs. Each test begins from SceneTest's
 * fresh state and calls Level() to build "1Level_Scene". The helpers Frames, Level and Get all
 * share the scene that Engine holds. Two idle frames run before players are moved or any input is
 * sent.
 */
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
	[Fact]
	public void PlayersRunTogetherUpToTheirSpeedJumpLandAndStandOnACeilingUpsideDown()
	{
		Level();
		PlayerControl_scr control = Get<PlayerControl_scr>("GO_SYSTEM");
		Transform player1 = GameObject.Find("Player1").transform, player2 = GameObject.Find("Player2").transform;
		Frames(2);
		Frames(90, KeyCode.RightArrow);
		Assert.InRange(player1.position.x, 5, 20);
		// Player2 starts two units right of Player1 and, with the same input, keeps that gap to
		// three decimal places.
		Assert.Equal(player1.position.x + 2, player2.position.x, 3);
		// A horizontal velocity between 9 and 10 after 90 held frames shows the run speed levels
		// off instead of growing.
		Assert.InRange(player1.GetComponent<Rigidbody>().velocity.x, 9, 10);

		// Records the highest y over ten frames of held Space, since the position after the last
		// frame may already be falling.
		float top = 0;
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame(KeyCode.Space);
			top = Mathf.Max(top, player1.position.y);
		}
		Assert.InRange(top, 0.8f, 2);
		Frames(60);
		// After 60 frames with no input, Player1 is back on the floor, which the next assertion
		// puts at a height between 0.3 and 0.36.
		Assert.True(control.IsPlayer1Onground());
		Assert.InRange(player1.position.y, 0.3f, 0.36f);

		// Jane jumps from the ground; Montez, in mid-air, falls on
		player2.position = new Vector3(player2.position.x, 2, 0);
		// One frame without input runs before Space is pressed on the next.
		Engine.Frame();
		Engine.Frame(KeyCode.Space);
		// On the frame Space is pressed, only the grounded player gets the upward speed of 8; the
		// player lifted to a height of 2 keeps falling.
		Assert.Equal(8, control.Player1SpeedY);
		Assert.True(control.Player2SpeedY < 0);

		// A 40-unit-wide solid box at height 4 acts as a ceiling above both players.
		GameObject ceiling = Scenes.Make("Ceiling");
		ceiling.tag = "Solid";
		ceiling.transform.position = new Vector3(0, 4, 0);
		ceiling.AddComponent<BoxCollider>().size = new Vector3(40, 1, 1);
		// Only Player1's gravity is reversed, so after 120 frames Player1 stands on the ceiling
		// while Player2 stays on the floor.
		control.Player1GravityForce = -0.5f;
		Frames(120);
		Assert.True(control.IsPlayer1Onground());
		Assert.InRange(player1.position.y, 3.14f, 3.2f);
		Assert.InRange(player2.position.y, 0.3f, 0.36f);
	}

	[Fact]
	public void CameraFollowsThePlayersMidpointAndShakesForItsFramesOnly()
	{
		Level();
		Frames(2);
		GameObject.Find("Player2").transform.position = new Vector3(5, 0.3f, 0);
		Frames(120);
		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 still = camera.position;
		Assert.Equal(2, still.x, 2);
		Assert.Equal(0.3f, still.y, 2);

		// Each of the three frames checked below may move the camera by up to 0.3 but must keep z
		// at -10; the fourth frame must put it back exactly where it was.
		camera.GetComponent<OBLELOR_Screenshake_scr>().Shake(3, 0.2f, 1, 1, 0);
		float moved = 0;
		for (int i = 0; i < 3; i++)
		{
			Engine.Frame();
			Assert.InRange(Vector3.Distance(camera.position, still), 0, 0.3f);
			Assert.Equal(-10, camera.position.z);
			moved += Vector3.Distance(camera.position, still);
		}
		Assert.True(moved > 0);
		Engine.Frame();
		Assert.Equal(still.ToString(), camera.position.ToString());
	}

	[Fact]
	public void BothPlayersOnTheirGoalsAndUseLoadTheNextLevelAndSave()
	{
		GlobalData_scr.CurrentLevel = GlobalData_scr.CurrentChapter = 1;
		Level();
		Frames(2);
		GameObject.Find("Player1").transform.position = new Vector3(6, 0.3f, 0);
		Engine.Frame();
		Engine.Frame(KeyCode.UpArrow);
		// With only Player1 on its goal, Use unlocks nothing.
		Assert.Equal(0, GlobalData_scr.UnlockedLevel);

		GameObject.Find("Player2").transform.position = new Vector3(8, 0.3f, 0);
		Engine.Frame();
		Engine.Frame(KeyCode.UpArrow);
		Frames(40);
		Assert.Equal("2Level_Scene", Application.loadedLevelName);
		Assert.Equal(2, GlobalData_scr.CurrentLevel);
		// PlayerPrefs.GetInt still returns 2 after Engine.Reset, so the unlock was saved.
		Engine.Reset();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	// both players on their goals, then Use
	static void FinishLevel(int cap)
	{
		// The cap and both goal positions are set before any frames run; E is the Use key, and the
		// 40 frames let the scene load finish.
		Get<LevelTransition_scr>("GO_SYSTEM").LevelCap = cap;
		GameObject.Find("Player1").transform.position = new Vector3(6, 0.3f, 0);
		GameObject.Find("Player2").transform.position = new Vector3(8, 0.3f, 0);
		Frames(2);
		Engine.Frame(KeyCode.E);
		Frames(40);
	}

	[Fact]
	public void LevelTenOpensTheNextChapterWithItsMusicAndTheCapEndsTheDemo()
	{
		GlobalData_scr.CurrentLevel = 10;
		GlobalData_scr.CurrentChapter = 1;
		Level();
		// Creates the music object before the level is finished, so the test can check that the
		// chapter change switched its clip to Track3.
		GameObject music = Scenes.Make("GlobalMusic");
		music.AddComponent<AudioSource>();
		GlobalMusic_scr tracks = music.AddComponent<GlobalMusic_scr>();
		tracks.Track3 = new AudioClip("Track3", 60);
		FinishLevel(11);
		Assert.Equal("TheLeftKey_Scene", Application.loadedLevelName);
		Assert.Equal(new[] { 1, 2, 1 }, new[] { GlobalData_scr.CurrentLevel, GlobalData_scr.CurrentChapter, GlobalData_scr.UnlockedLevel });
		Assert.Equal(tracks.Track3, tracks.audio.clip);

		// replaying an earlier chapter's last level keeps the furthest chapter's progress
		GlobalData_scr.CurrentLevel = 10;
		GlobalData_scr.CurrentChapter = 1;
		GlobalData_scr.UnlockedChapter = 3;
		GlobalData_scr.UnlockedLevel = 5;
		FinishLevel(11);
		Assert.Equal("TheLeftKey_Scene", Application.loadedLevelName);
		Assert.Equal(new[] { 3, 5 }, new[] { PlayerPrefs.GetInt("UnlockedChapter"), PlayerPrefs.GetInt("UnlockedLevel") });

		// Rebuilds the level and sets only CurrentLevel, so a cap of 10 sends finishing level 10
		// to the demo's end.
		Level();
		GlobalData_scr.CurrentLevel = 10;
		FinishLevel(10);
		Assert.Equal("DemoEnd_Scene", Application.loadedLevelName);
	}
}
