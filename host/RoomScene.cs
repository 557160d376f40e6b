using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The Room scene: the escape game.
public static partial class Scenes
{
	// Room UI buttons that a flag turns on: "UI/button".
	static readonly string[] FlagButtons = {
		"2/14", "3/4", "5/-16", "5/6", "14/-9", "15/-20", "16/-5", "17/-7", "18/-3", "20/4", "22/-14", "25/-23", "29/-25", "30/-27", "31/-30", "31/-33", "32/-36"
	};

	// Puzzle dials: name, dials, sprites a dial, panel.
	static readonly (string name, int dials, int sprites, int panel)[] Dials = {
		("MSaku", 4, 4, 0), ("MAme", 4, 4, 1), ("MTaru", 3, 6, 2), ("MHako", 3, 10, 3), ("MYane", 9, 2, 4), ("MMatch", 8, 4, 6),
		("MMTona", 5, 10, 7), ("MDaru", 6, 3, 8), ("MDan", 5, 10, 9), ("MRocket", 3, 10, 10), ("MIdo", 6, 6, 11)
	};

	/// <summary>
	/// Builds the Room scene's object tree by hand and wires every component field that the Room
	/// scripts read.
	/// </summary>
	static void Room ()
	{
		GameObject canvas = Add ("Canvas", null);
		((RectTransform)canvas.transform).sizeDelta = new Vector2 (Screen.width, Screen.height);
		GameObject uiRoot = Add ("UIRootObj", canvas);
		// After the loop this still holds UI39, so the scales' pans added near the end go under
		// UI39.
		GameObject ui = null;
		// Each of the 40 UI roots gets buttons named 0..39 and -1..-80, which makes 120 per root.
		for (int r = 0; r < 40; r++) {
			ui = Add ("UI" + r, uiRoot);
			foreach (int n in Enumerable.Range (0, 40).Concat (Enumerable.Range (1, 80).Select (k => -k))) {
				GameObject button = Add (n.ToString (), ui, typeof(Image), typeof(DragMove));
				// Tags depend on the root index. In UI5, button 6 is "Zoom", 7 is "R" and 8 is
				// "L". Button 0 is "Out" in every root except UI0. Zoom is checked first, so it
				// wins over R and L.
				button.tag = n == r + 1 ? "Zoom" : n == r + 2 ? "R" : n == r + 3 ? "L" : n == 0 && r > 0 ? "Out" : "Untagged";
				// A button starts inactive only if its "UI/button" pair is in FlagButtons. For
				// example, "5/-16" is button -16 under UI5.
				button.SetActive (!FlagButtons.Contains (r + "/" + n));
			}
		}
		GameObject rooms = Add ("RoomSpriteObj", canvas);
		// There are 15 letters A–O, the numbers 0–26, and X0..ZZZZ3 (8 prefixes × 4). That gives
		// 74 image children in every room.
		string[] parts = "ABCDEFGHIJKLMNO".Select (c => c.ToString ()).Concat (Enumerable.Range (0, 27).Select (i => i.ToString ()))
			.Concat (new[] { "X", "XX", "XXX", "XXXX", "Z", "ZZ", "ZZZ", "ZZZZ" }.SelectMany (p => Enumerable.Range (0, 4).Select (i => p + i))).ToArray ();
		for (int r = 0; r < 40; r++) {
			GameObject room = Add ("Room (" + r + ")", rooms);
			foreach (string part in parts) {
				Add (part, room, typeof(Image));
			}
		}
		GameObject puzzle = Add ("PuzzleObj", canvas);
		// There are twelve panels. Dials uses 0–4 and 6–11, and panel 5 takes the gate buttons.
		GameObject[] panels = Enumerable.Range (0, 12).Select (i => Add ("PanelObj" + i, puzzle)).ToArray ();
		GameObject front = Add ("FrontCanvasObj", canvas);
		GameObject camera = Add ("CanvasCamera", null, typeof(Camera));
		camera.tag = "MainCamera";
		for (int i = 0; i < 3; i++) {
			// The names copy Unity's duplicate naming, such as "NativePos (1)". Each copy sits 100
			// lower, so i = 2 puts NativePos (2) at (-300, -400).
			string suffix = i == 0 ? "" : " (" + i + ")";
			Add ("NativePos" + suffix, canvas).transform.localPosition = new Vector3 (-300f, -200f - 100f * i, 0f);
			Add ("NativeWide" + suffix, canvas).transform.localPosition = new Vector3 (300f, -450f - 100f * i, 0f);
		}

		// These components share one object, so the GetComponent calls below find each of them on
		// it.
		GameObject manager = new GameObject ("GameManager", typeof(GuiManager), typeof(ChangeRoom), typeof(ItemBox), typeof(PuzzleScript), typeof(TextController), typeof(EndPanelScript),
			typeof(UnityAds), typeof(ChangeWide), typeof(SetNativeAd), typeof(ColorChange), typeof(SocialConnector.SocialCon));
		new GameObject ("Sound", typeof(SoundScript), typeof(AudioSource));
		new GameObject ("Hint", typeof(HintScript));
		new GameObject ("MovePos", typeof(MovePosScript));
		GameObject monster = new GameObject ("Monster", typeof(Animator), typeof(MonsterControll));
		// MonsterControll.anim is assigned here rather than looked up.
		monster.GetComponent<MonsterControll> ().anim = monster.GetComponent<Animator> ();

		GuiManager g = manager.GetComponent<GuiManager> ();
		g.UIRootObj = uiRoot;
		g.RoomSpriteObj = rooms;
		g.PuzzleObj = puzzle;
		g.EffPosObj = Add ("EffPosObj", canvas);
		// The effect position of the scales' room, which ChangeRoom.SetTenBin uses.
		Add ("39", g.EffPosObj);
		g.CanvasObj = canvas;
		g.FrontCanvasObj = front;
		g.CanvasCamera = camera.GetComponent<Camera> ();
		Fill (g, 0);
		// HashiObj is not assigned in this method before Fill, so this line has to stay after
		// Fill. x = Screen.width places it one screen width to the right.
		g.HashiObj.transform.localPosition = new Vector3 (Screen.width, 0f, 0f);
		Put (g.ItemBoxFulObj, g.ItemBoxFullObjText);
		Hide (g.OuitImageObj, g.TextUiObj, g.EndImageObj, g.EndImageBGObj, g.ItemBoxFulObj);

		ItemBox items = manager.GetComponent<ItemBox> ();
		string[] effects = { "ItemAttackEff", "ItemElecEff", "ItemFireSmall" };
		items.ItemBoxObj = Enumerable.Range (0, 5).Select (i => {
			GameObject box = Add ("ItemBoxObj" + i, canvas, typeof(Image), typeof(Button), typeof(ButtonScript));
			GameObject image = Add ("ItemImage", box, typeof(Image));
			Hide (effects.Select (e => Add (e, image, typeof(Image))).ToArray ());
			Hide (Add ("UseImage", box, typeof(Image)));
			// Each run of the Select lambda has its own i, so box 3 calls PushItemBoxButton(3).
			box.GetComponent<Button> ().onClick = () => items.PushItemBoxButton (i);
			return box;
		}).ToArray ();
		items.GetItemImage = Add ("GetItemImage", canvas, typeof(Image));
		Hide (effects.Select (e => Add (e, items.GetItemImage, typeof(Image))).ToArray ());
		items.CanvasObj = canvas;
		items.GetItemButtonNum = new[] { 0, 3, 5, 7, 9, 14, 20, 23, 25, 27, 33, 36 };
		Fill (items, 0, ("ItemSprite", 12), ("ItemBoxPosImage", 5));
		// This comes after the Fill above so that slot 0 ends up as the "Empty" sprite.
		items.ItemSprite [0] = new Sprite ("Empty");
		Hide (items.GetItemImage, items.BlackImage);

		ChangeWide wide = manager.GetComponent<ChangeWide> ();
		wide.UIRootObj = uiRoot;
		wide.UIChangeWide = (RectTransform)uiRoot.transform;
		wide.RoomChangeWide = (RectTransform)rooms.transform;
		wide.FrontChangeWide = (RectTransform)front.transform;
		// ChangeWide shares ItemBox's arrays, so ItemBox has to be built first.
		wide.ItemBoxObj = items.ItemBoxObj;
		wide.ItemBoxPosObj = items.ItemBoxPosImage;
		Fill (wide, 0);
		Hide (wide.BGImage);

		PuzzleScript puzzles = manager.GetComponent<PuzzleScript> ();
		puzzles.PuzzleObj = puzzle;
		puzzles.PanelObj = panels;
		// Every dial gets fields named name, name+"Button" and name+"Image", each as long as its
		// dial count. It also gets one sprite field per dial: MSaku has MSakuSpriteA..D, 4 long
		// each, and MYane has SpriteA..I.
		Fill (puzzles, 0, Dials.SelectMany (d => new[] { (d.name, d.dials), (d.name + "Button", d.dials), (d.name + "Image", d.dials) }
			.Concat (Enumerable.Range (0, d.dials).Select (i => (d.name + "Sprite" + (char)('A' + i), d.sprites))))
			.Concat (new[] { ("MGateButton", 4), ("MGateButtonObj", 4) }).ToArray ());
		foreach (var d in Dials) {
			// The field is looked up by name. A Dials entry with no matching public field gives a
			// null FieldInfo, and GetValue then throws.
			Put (panels [d.panel], typeof(PuzzleScript).GetField (d.name + "Button").GetValue (puzzles), typeof(PuzzleScript).GetField (d.name + "Image").GetValue (puzzles));
		}
		Put (panels [5], puzzles.MGateButtonObj);
		Hide (puzzles.MGateButtonObj);

		TextController text = manager.GetComponent<TextController> ();
		Fill (text, 0);
		// uiText is private, so NonPublic is needed. If the field is renamed, textField is null
		// and the next line throws.
		FieldInfo textField = typeof(TextController).GetField ("uiText", BindingFlags.Instance | BindingFlags.NonPublic);
		Put (g.TextUiObj, textField.GetValue (text));
		// The scene's typing speed, as the script's comment says.
		typeof(TextController).GetField ("intervalForCharacterDisplay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (text, 0.001f);

		EndPanelScript end = manager.GetComponent<EndPanelScript> ();
		Fill (end, 4, ("TitleSprite", 2));
		Put (end.EndPanelObj, end.TitleImage, end.LanguageText);
		Hide (end.EndPanelObj);

		UnityAds ads = manager.GetComponent<UnityAds> ();
		Fill (ads, 0);
		Put (ads.NetChuuiObj, ads.NetChui);
		Hide (ads.NetChuuiObj);

		// GameObject.Find only finds active objects. Hint was created active above.
		HintScript hint = GameObject.Find ("Hint").GetComponent<HintScript> ();
		Fill (hint, 0);
		hint.HintPanelTextObj.AddComponent<Text> ();
		Put (hint.HintPanel, hint.PageText, hint.NextButton, hint.PreButton, hint.HintPanelTextObj);
		Hide (hint.HintPanel);

		ChangeRoom change = manager.GetComponent<ChangeRoom> ();
		change.CanvasCameraObj = camera;
		Fill (change, 0);
		// The scales' two pans in room 39.
		foreach (string side in new[] { "L", "R" }) {
			GameObject pan = Add (side, ui, typeof(Image), typeof(Button));
			// pan is declared inside the foreach, so each button passes its own pan.
			pan.GetComponent<Button> ().onClick = () => change.SetTenBin (pan);
		}
		MovePosScript move = GameObject.Find ("MovePos").GetComponent<MovePosScript> ();
		move.CanvasCameraObj = camera;
		Fill (move, 0);
		Put (canvas, move.PosObj);
		SoundScript sound = GameObject.Find ("Sound").GetComponent<SoundScript> ();
		// The effects' prefabs are assets, not in the scene: kept under an inactive holder.
		GameObject prefabs = new GameObject ("Prefabs");
		prefabs.SetActive (false);
		// There are six effect objects. SoundScript keeps 5 clones of each.
		sound.Eff = Enumerable.Range (0, 6).Select (i => new GameObject ("Eff" + i, typeof(ParticleSystem))).ToArray ();
		Put (prefabs, sound.Eff);
		Fill (sound, 0, ("AudioClipSound", 25));
		Fill (manager.GetComponent<SetNativeAd> (), 0);
		Fill (manager.GetComponent<ColorChange> (), 0);
	}
}
