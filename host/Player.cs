using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The Unity player's part: starts the engine and carries out the typed commands; the tests drive it the same way.
public static class Player
{
	public static string DataPath {
		get { return Environment.GetEnvironmentVariable ("UNITY_DATA_PATH") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".christmas-house"); }
	}

	/// <summary>A fresh engine with the ad objects, then the scene.</summary>
	public static void Start (string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int width = 640, int height = 1136, bool offline = false, int seed = -1)
	{
		Engine.SceneBuilder = name => {
			Console.WriteLine ("scene: " + name);
			Scenes.Build (name);
		};
		Engine.Reset (DataPath, platform, width, height, offline, seed);
		if (GameObject.Find ("AdfuriNative") == null) {
			foreach (Type t in new[] { typeof(AdfurikunMovieRewardUtility), typeof(AdfurikunMovieInterstitialUtility), typeof(AdfurikunMovieNativeAdViewUtility) }) {
				UnityEngine.Object.DontDestroyOnLoad (new GameObject (t.Name, t));
			}
			new GameObject ("AdfuriNative", typeof(AdfurikunSampleC));
		}
		Engine.LoadScene (scene);
		Engine.Frame ();
	}

	/// <summary>One typed command, and the frame after it; false once the run has ended.</summary>
	public static bool Command (string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words [1].Trim () : null;
		switch (words [0]) {
		case "call":
			string[] p = rest.Split (' ', 2);
			Call (p [0], p.Length > 1 ? p [1] : null);
			break;
		case "tap":
			Tap (rest);
			break;
		case "click":
			Engine.Click ();
			break;
		case "key":
			Engine.PressKey (Enum.Parse<KeyCode> (rest));
			break;
		case "wait":
			Engine.Wait (float.Parse (rest, System.Globalization.CultureInfo.InvariantCulture));
			return !Engine.QuitRequested;
		case "hit":
			Hit (rest);
			break;
		case "show":
			Show (rest).ForEach (Console.WriteLine);
			break;
		case "prefs":
			PlayerPrefs.Lines ().ToList ().ForEach (Console.WriteLine);
			break;
		case "quit":
			return false;
		case "":
			return true;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			return true;
		}
		Engine.Frame ();
		return !Engine.QuitRequested;
	}

	static MonoBehaviour Active (string typeName)
	{
		return Engine.Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ())
			.FirstOrDefault (b => b.GetType ().Name == typeName && b.enabled);
	}

	/// <summary>What a UI Button's On Click does: the public method of the scene's active component, with an int or a GameObject.</summary>
	public static void Call (string target, string arg = null)
	{
		string[] p = target.Split ('.');
		MonoBehaviour b = Active (p [0]);
		MethodInfo m = b?.GetType ().GetMethod (p [1], BindingFlags.Instance | BindingFlags.Public);
		if (m == null) {
			Console.WriteLine ("no active " + target);
			return;
		}
		object[] args = null;
		if (m.GetParameters ().Length == 1) {
			args = new object[] { m.GetParameters () [0].ParameterType == typeof(int) ? int.Parse (arg) : (object)(GameObject.Find (arg) ?? Engine.Objects.FirstOrDefault (g => g.name == arg)) };
		}
		try {
			m.Invoke (b, args);
		} catch (TargetInvocationException e) {
			Engine.Log (e.InnerException);
		}
	}

	static List<T> Handlers<T> (GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent) {
			List<T> found = t.gameObject.GetComponents<T> ().Where (h => !(h is Behaviour b) || b.enabled).ToList ();
			if (found.Count > 0) {
				return found;
			}
		}
		return new List<T> ();
	}

	/// <summary>Pointer down and click on the active object, and its Button's On Click while the button is interactable.</summary>
	public static void Tap (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine ("no active " + name);
			return;
		}
		PointerEventData data = new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = go } };
		try {
			Handlers<IPointerDownHandler> (go).ForEach (h => h.OnPointerDown (data));
			Handlers<IPointerClickHandler> (go).ForEach (h => h.OnPointerClick (data));
			Button button = go.GetComponent<Button> ();
			if (button != null && button.enabled && button.interactable) {
				button.onClick?.Invoke ();
			}
		} catch (Exception e) {
			Engine.Log (e);
		}
	}

	/// <summary>What physics would do: OnTriggerEnter(the object's collider) to every active behaviour on an object with an enabled collider.</summary>
	public static void Hit (string name)
	{
		Collider other = GameObject.Find (name)?.GetComponent<Collider> ();
		if (other == null) {
			Console.WriteLine ("no active collider " + name);
			return;
		}
		foreach (GameObject g in Engine.Objects.Where (g => g.activeInHierarchy && g.GetComponents<Collider> ().Any (c => c.enabled)).ToList ()) {
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ().Where (b => b.enabled)) {
				Engine.Call (b, "OnTriggerEnter", other);
			}
		}
	}

	/// <summary>Every active Text as name: text; with a name, the active objects under it with their Image sprites.</summary>
	public static List<string> Show (string name = null)
	{
		if (name == null) {
			return Engine.Objects.Where (g => g.activeInHierarchy && g.GetComponent<Text> () != null)
				.Select (g => g.name + ": " + g.GetComponent<Text> ().text.Replace ("\n", "\\n")).ToList ();
		}
		List<string> lines = new List<string> ();
		GameObject root = GameObject.Find (name);
		if (root != null) {
			Under (root.transform, lines);
		}
		return lines;
	}

	static void Under (Transform t, List<string> lines)
	{
		foreach (Transform c in t) {
			if (c.gameObject.activeSelf) {
				Image image = c.GetComponent<Image> ();
				lines.Add (c.name + (image != null && image.sprite != null ? ": " + image.sprite.name : ""));
				Under (c, lines);
			}
		}
	}
}
