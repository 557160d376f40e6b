/*
 * Gives the xUnit game tests a shared base. The constructor points UNITY_DATA_PATH at a new
 * GUID-named folder under the temp directory and captures console output. Dispose restores the
 * console and fails the test if Engine.Errors holds anything. The static helpers start a scene
 * through Player, optionally after writing PlayerPrefs, feed command strings to Player.Command in
 * order, and read back objects, texts, sprites and prefs. Tests are run one at a time because
 * Console.SetOut swaps a process-wide writer and the helpers share static Engine and Player state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays through the host on a fresh engine and its own save folder.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Kept so Dispose can put back the writer that was in place before this test redirected the
	/// console.
	/// </summary>
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Out = new StringWriter ();

	protected GameTest ()
	{
		// xUnit builds a new instance for each test, so each test gets its own GUID folder and
		// cannot see prefs or files saved by another test.
		Environment.SetEnvironmentVariable ("UNITY_DATA_PATH", Path.Combine (Path.GetTempPath (), "christmas-house-tests", Guid.NewGuid ().ToString ()));
		Console.SetOut (Out);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		// Any error the engine recorded during the test fails it, with every error listed on its
		// own line in the message.
		Assert.True (Engine.Errors.Count == 0, string.Join ("\n", Engine.Errors));
	}

	protected static void Start (string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int width = 640, int height = 1136, bool offline = false)
	{
		Player.Start (scene, platform, width, height, offline, 7);
	}

	/// <summary>Starts the scene on saved prefs, as a later run of the game would.</summary>
	protected static void StartWith (string scene, params (string key, int value)[] prefs)
	{
		StartOn (scene, RuntimePlatform.LinuxPlayer, false, prefs);
	}

	protected static void StartOn (string scene, RuntimePlatform platform, bool offline, params (string key, int value)[] prefs)
	{
		// Reset runs before the prefs are written and saved, so the scene started below finds them
		// as saved data from an earlier run.
		Engine.Reset (Player.DataPath, platform, 640, 1136, offline, 7);
		foreach (var p in prefs) {
			PlayerPrefs.SetInt (p.key, p.value);
		}
		PlayerPrefs.Save ();
		Start (scene, platform, offline: offline);
	}

	protected static void Run (params string[] commands)
	{
		foreach (string c in commands) {
			Player.Command (c);
		}
	}

	protected static GameObject Find (string name)
	{
		// Unlike GameObject.Find, this also returns inactive objects because it searches
		// Engine.Objects. It returns null when no name matches, and Text and Sprite then throw.
		return Engine.Objects.FirstOrDefault (g => g.name == name);
	}

	protected static bool Shown (string name)
	{
		// GameObject.Find only returns active objects, so this tells whether an object is
		// currently shown.
		return GameObject.Find (name) != null;
	}

	protected static string Text (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	protected static string Sprite (string name)
	{
		return Find (name).GetComponent<Image> ().sprite.name;
	}

	protected static int Pref (string key)
	{
		// The default of -1 lets tests tell a key that was never written from one written as 0.
		return PlayerPrefs.GetInt (key, -1);
	}

	protected static T Get<T> () where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType (typeof(T));
	}

	protected string Printed { get { return Out.ToString (); } }
}
