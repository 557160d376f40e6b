/*
 * Builds each named scene by creating its objects and components in code, then filling the
 * remaining serialized fields with placeholders. Fill walks a component's own public or
 * SerializeField fields and asks Make for each empty one. Make returns a named asset placeholder,
 * the scene's existing project component of the needed type, or a new UI object under the
 * component's object. Put and Hide then arrange and deactivate those objects the way the scene
 * would have them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scene builders: what the scene files would hold (objects, the project's components, their serialized fields), and no more.
public static partial class Scenes
{
	public static void Build (string name)
	{
		switch (name) {
		case "Title":
			Title ();
			break;
		case "Inter":
			Inter ();
			break;
		case "Room":
			Room ();
			break;
		case "DogRun":
		case "DogGoal":
			Dog (name == "DogGoal");
			break;
		default:
			Console.WriteLine ("no scene " + name);
			Engine.Log ("no scene " + name);
			break;
		}
	}

	/// <summary>Each empty serialized field of the component gets a placeholder named after the field; arrays are `arrays` long unless listed.</summary>
	public static void Fill (MonoBehaviour c, int arrays, params (string field, int length)[] lengths)
	{
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
			// Only what Unity would serialize is filled: public fields, or private ones marked
			// SerializeField; DeclaredOnly also leaves base-class fields untouched.
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField> () == null) {
				continue;
			}
			object value = f.GetValue (c);
			if (f.FieldType.IsArray) {
				// An array set by hand beforehand is kept as it is.
				if (value is Array old && old.Length > 0) {
					continue;
				}
				// A listed field gets its listed length and any other array gets the default: in
				// Title, KaizouButton gets 4 elements, KaizouButton0 to KaizouButton3, while an
				// unlisted array gets 2.
				int n = lengths.Where (l => l.field == f.Name).Select (l => l.length).DefaultIfEmpty (arrays).First ();
				Array array = Array.CreateInstance (f.FieldType.GetElementType (), n);
				for (int i = 0; i < n; i++) {
					object item = Make (f.FieldType.GetElementType (), f.Name + i, c.gameObject);
					// An element of a type Make cannot build stays at its default.
					if (item != null) {
						array.SetValue (item, i);
					}
				}
				f.SetValue (c, array);
			} else if (value == null && f.FieldType != typeof(string)) {
				f.SetValue (c, Make (f.FieldType, f.Name, c.gameObject));
			}
		}
	}

	static object Make (Type t, string name, GameObject owner)
	{
		if (t == typeof(string)) {
			return name;
		}
		if (t == typeof(Sprite)) {
			return new Sprite (name);
		}
		if (t == typeof(Texture)) {
			return new Texture (name);
		}
		if (t == typeof(AudioClip)) {
			return new AudioClip (name);
		}
		if (t == typeof(Material)) {
			return new Material (name);
		}
		// A project script is looked up, not created: Make returns the first existing component of
		// that type, or null. Scripts that refer to each other must therefore all exist before
		// Fill runs.
		if (t.Assembly != typeof(GameObject).Assembly && typeof(MonoBehaviour).IsAssignableFrom (t)) {
			return Engine.Objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).FirstOrDefault (t.IsInstanceOfType);
		}
		if (t == typeof(GameObject)) {
			return Add (name, owner, typeof(Image));
		}
		// An engine component gets its own child object, and a RectTransform field gets that
		// child's transform.
		if (typeof(Component).IsAssignableFrom (t) && t.Assembly == typeof(GameObject).Assembly) {
			GameObject g = Add (name, owner, t);
			return t == typeof(RectTransform) ? g.transform : (object)g.GetComponent (t);
		}
		return null;
	}

	/// <summary>A UI object with its components under the parent; an Image gets a placeholder sprite of the object's name.</summary>
	public static GameObject Add (string name, GameObject parent, params Type[] components)
	{
		GameObject g = new GameObject (name, new[] { typeof(RectTransform) }.Concat (components).ToArray ());
		if (g.GetComponent<Image> () != null) {
			g.GetComponent<Image> ().sprite = new Sprite (name);
		}
		if (parent != null) {
			g.transform.SetParent (parent.transform);
		}
		return g;
	}

	/// <summary>Moves objects (GameObjects, components, or arrays of them) under the parent.</summary>
	static void Put (GameObject parent, params object[] children)
	{
		foreach (object child in children) {
			if (child is Array array) {
				Put (parent, array.Cast<object> ().ToArray ());
			} else {
				// Each child must be a GameObject or a Component; for a Component, its object is
				// the one moved.
				GameObject g = child as GameObject ?? ((Component)child).gameObject;
				g.transform.SetParent (parent.transform);
			}
		}
	}

	static void Hide (params GameObject[] objects)
	{
		foreach (GameObject g in objects) {
			g.SetActive (false);
		}
	}

	static void Title ()
	{
		GameObject go = new GameObject ("Title", typeof(TitleScript), typeof(HowToScript), typeof(GuiButtonScript), typeof(ScreenshotScript), typeof(AudioSource));
		TitleScript t = go.GetComponent<TitleScript> ();
		HowToScript h = go.GetComponent<HowToScript> ();
		Fill (t, 2, ("KaizouButton", 4), ("ColorButton", 3));
		// This is set before Fill so that both scripts share one start menu rather than Fill
		// making a second.
		h.StartMenuObj = t.StartMenuObj;
		Fill (h, 2, ("YubiPos", 4), ("KeyPos", 3));
		// Fill left every placeholder directly under Title, and these calls nest them into the
		// menu tree.
		Put (t.StartMenuObj, t.TitleObjImage, t.ButtonSet, t.StartButtonObj, t.MainGameButton, t.OmakeGameButton, t.APText);
		Put (t.ButtonSet, t.NewGameButtonObj, t.ContinueButtonObj, t.LoadButtonObj);
		Put (t.NewGameButtonObj, t.NewGameObjText);
		Put (t.ContinueButtonObj, t.ContinueObjText);
		Put (t.LoadButtonObj, t.LoadObjText);
		Put (t.StartButtonObj, t.StartObjText);
		Put (t.MainGameButton, t.MainGameText);
		Put (t.OmakeGameButton, t.OmakeTextObj);
		Put (t.SetteiMenuObj, t.KaizouButton, t.LanguageButton, t.PlayBGMButton, t.ColorButton, t.HeightText, t.DisplayResolutionText, t.PlayDataSaveObj, t.DeleteObjText);
		Put (t.PlayDataSaveObj, t.SaveObjText);
		Put (t.NewGameChuuiObj, t.NewGameChuuiObjText);
		Put (t.LoadGameChuuiObj, t.LoadGameChuuiObjText);
		Put (t.SaveOKPanelObj, t.SaveGameChuuiObjText);
		Put (t.DelOKPanelObj, t.DelGameChuuiObjText);
		Put (t.OmakeSetumeiObj, t.OmakeSetumeiText, t.OmakeContButton);
		Put (h.HowToRootObj, h.HowToText, h.PageText, h.LeftButtonObj, h.RightButtonObj, h.YubiImageRoot, h.YubiImageRoot1, h.KeyImageObj, h.BGImageObj, h.UseItemImageObj, h.UseDoorObj);
		Put (h.YubiImageRoot, h.YubiImage);
		Put (h.YubiImageRoot1, h.YubiImage1);
		Hide (t.OuitImageObj, t.StartButtonObj, t.ButtonSet, t.SetteiMenuObj, t.NewGameChuuiObj, t.LoadGameChuuiObj, t.SaveOKPanelObj, t.DelOKPanelObj, t.MacSplashObj, t.OmakeSetumeiObj, h.HowToRootObj);
	}

	static void Inter ()
	{
		GameObject go = new GameObject ("Inter", typeof(InterScript), typeof(AudioSource));
		// Every array on InterScript gets a single placeholder.
		Fill (go.GetComponent<InterScript> (), 1);
	}
}
