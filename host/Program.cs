/*
 * Parses the scene name and options, starts the player, then feeds it one command per input line
 * until a quit is requested, input ends or a command returns false, and saves PlayerPrefs on the
 * way out.
 */
using System;
using UnityEngine;

// dotnet run --project host -- [Title|Room|Inter|DogRun|DogGoal] [--platform Android|IPhonePlayer] [--screen WxH] [--offline]
public static class Program
{
	public static int Main (string[] args)
	{
		string scene = "Title";
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		int width = 640;
		int height = 1136;
		bool offline = false;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--platform") {
				platform = Enum.Parse<RuntimePlatform> (args [++i]);
			} else if (args [i] == "--screen") {
				// For example, --screen 720x1280 gives width 720 and height 1280.
				string[] size = args [++i].Split ('x');
				width = int.Parse (size [0]);
				height = int.Parse (size [1]);
			} else if (args [i] == "--offline") {
				offline = true;
			} else {
				scene = args [i];
			}
		}
		Player.Start (scene, platform, width, height, offline);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null && Player.Command (line)) {
		}
		PlayerPrefs.Save ();
		return 0;
	}
}
