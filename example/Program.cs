using System;
using System.Linq;
using UnityEngine;

// Does the engine's part for one run: loads the intro, then runs a frame for each line of standard input
// (the KeyCode names held in that frame, separated by spaces) and prints what the frame left.
public static class Program
{
	public static void Main()
	{
		Engine.Reset("Intro_Scene");
		Scenes.Intro();
		Engine.SceneBuilder = Scenes.Load;
		string line;
		for (int frame = 0; !Engine.QuitRequested && (line = Console.ReadLine()) != null; frame++)
		{
			Engine.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
			GameObject system = GameObject.Find("GO_SYSTEM"), player1 = GameObject.Find("Player1"), player2 = GameObject.Find("Player2");
			InGameUI_scr ui = system == null ? null : system.GetComponent<InGameUI_scr>();
			Console.WriteLine("frame {0} {1} Player1 {2} Player2 {3} paused {4}", frame, Application.loadedLevelName,
				player1 == null ? "-" : player1.transform.position.ToString(), player2 == null ? "-" : player2.transform.position.ToString(),
				ui != null && ui.IsGamePaused);
			if (Engine.OpenedURL != null) Console.WriteLine("opens " + Engine.OpenedURL);
		}
	}
}
