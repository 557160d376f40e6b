/*
 * Builds the DogRun and DogGoal scenes in code, and the goal flag only sets the GUI's goal-stage
 * switch and its save name. Objects the scripts need are created and wired by hand first. Fill
 * then gives each serialized field that is still empty a placeholder. Put and Hide come after it
 * because several of the objects they move or hide exist only once Fill has made them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The DogRun and DogGoal scenes: the dog run, its gacha, and its goal stage.
public static partial class Scenes
{
	static void Dog (bool goal)
	{
		DogGui gui = new GameObject ("DogGui", typeof(DogGui)).GetComponent<DogGui> ();
		gui.isInf = true;
		if (goal) {
			gui.isGoalStage = true;
			gui.SaveDataName = "ChristmasHouse";
		}
		// Five dogs, and only index 0 starts active; it is also the camera's target and the one
		// that gets DogDoppe below.
		gui.SimpleObj = Enumerable.Range (0, 5).Select (i => {
			GameObject dog = new GameObject ("Dog" + i, typeof(DogPlayer), typeof(Rigidbody), typeof(Animator), typeof(CapsuleCollider));
			dog.GetComponent<DogPlayer> ().PlayerDogObj = dog;
			// Animation events for the jump clip: once the Animator plays SmallDogsJump, the
			// engine's per-frame tick sends StartJump to the dog at once and EndJump 0.6 seconds
			// later.
			dog.GetComponent<Animator> ().AddEvent ("SmallDogsJump", 0f, "StartJump");
			dog.GetComponent<Animator> ().AddEvent ("SmallDogsJump", 0.6f, "EndJump");
			new GameObject ("Col", typeof(BoxCollider), typeof(DogCol)).transform.SetParent (dog.transform);
			dog.SetActive (i == 0);
			return dog;
		}).ToArray ();
		gui.PlayerDogObj = gui.SimpleObj.Take (2).ToArray ();

		// Prefabs are assets, not in the scene: kept under an inactive holder.
		GameObject prefabs = new GameObject ("Prefabs");
		// Under an inactive parent the prefabs are neither woken nor reached by Player.Hit. A
		// clone made by Engine.Clone has no parent and copies the prefab's own active flag, so it
		// starts active.
		prefabs.SetActive (false);
		GameObject goalPrefab = new GameObject ("GoalObj", typeof(BoxCollider));
		goalPrefab.transform.SetParent (prefabs.transform);
		gui.MapObj = Enumerable.Range (0, 2).Select (m => {
			DogSetItem map = new GameObject ("Map" + m, typeof(DogSetItem)).GetComponent<DogSetItem> ();
			map.transform.position = new Vector3 (0f, 0f, 15f * m);
			map.GoalPrefab = goalPrefab;
			map.ItemPos = Enumerable.Range (0, 3).Select (k => {
				GameObject pos = new GameObject ("ItemPos" + k);
				pos.transform.SetParent (map.transform);
				// Map0 sits at z 0 and Map1 at z 15, and inside each the item positions lie at
				// local z 2.5, 7.5 and 12.5 (2.5 + 5k).
				pos.transform.localPosition = new Vector3 (0f, 0f, 2.5f + 5f * k);
				GameObject[] things = { new GameObject ("Jyama", typeof(BoxCollider), typeof(Rigidbody)), new GameObject ("HoneItem", typeof(BoxCollider)), new GameObject ("CoinItem", typeof(BoxCollider)) };
				Put (pos, things);
				Hide (things);
				return pos;
			}).ToArray ();
			// Arrays not set above come out empty, and GoalPrefab and ItemPos are kept. KuiPrefab
			// and the two item prefabs become placeholders under the map if still empty, which is
			// why they can be hidden next.
			Fill (map, 0);
			Hide (map.KuiPrefab, map.HoneItemPrefab, map.CoinItemPrefab);
			return map.gameObject;
		}).ToArray ();

		GameObject camera = new GameObject ("Main Camera", typeof(Camera), typeof(AudioSource), typeof(DogCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<DogCamera> ().TargeDogObj = gui.SimpleObj [0];
		camera.GetComponent<DogCamera> ().CameraObj = camera;

		gui.SJButtonObj = Add ("PlayerButton", gui.gameObject, typeof(Image), typeof(DogButtonScript));
		Add ("Image", gui.SJButtonObj, typeof(Image));
		gui.HoneEffObj = new GameObject ("HoneEffObj", typeof(ParticleSystem));
		gui.CoinEffObj = new GameObject ("CoinEffObj", typeof(ParticleSystem));
		gui.MesEffObj = new GameObject ("MesEffObj", typeof(ParticleSystem));

		GachaScript gacha = new GameObject ("GachaRoot", typeof(GachaScript)).GetComponent<GachaScript> ();
		gui.GachaRootObj = gacha.gameObject;
		gacha.ItemImageBox = Enumerable.Range (0, 5).Select (i => {
			GameObject box = Add ("ItemImageBox" + i, gacha.gameObject, typeof(Image));
			Add ("LockImage", box, typeof(Image));
			return box;
		}).ToArray ();
		gacha.ItemImageObj = Add ("ItemImageObj", gacha.gameObject, typeof(Image));
		Add ("NewImage", gacha.ItemImageObj, typeof(Image));
		gacha.GachaStartButtonObj = Add ("GachaStartButton", gacha.gameObject, typeof(Image), typeof(Button), typeof(GachaButtonScript));
		gacha.GachaStartButtonObj.GetComponent<Button> ().onClick = gacha.PushGachaStartButton;
		gacha.BGMObj = Add ("BGMObj", gacha.gameObject, typeof(AudioSource));
		// Other arrays stay empty, ItemImageColor gets two entries and GachaSound gets five,
		// GachaSound0 to GachaSound4; the fields set above are kept.
		Fill (gacha, 0, ("ItemImageColor", 2), ("GachaSound", 5));
		Put (gacha.CoinTextRoot, gacha.CoinText);
		Hide (gacha.GachaCameraObj, gacha.PresentCameraObj, gacha.GachaEff, gacha.PresentEff, gacha.GachaCloseButtonObj, gacha.GachaStartButtonObj, gacha.ItemImageObj,
			gacha.CoinTextRoot, gacha.PresentButtonObj, gacha.PresentImageObj);

		DogDoppe doppe = gui.SimpleObj [0].AddComponent<DogDoppe> ();
		doppe.ScaleBoneA = new GameObject ("ScaleBoneA");
		doppe.ScaleBoneB = new GameObject ("ScaleBoneB");
		Put (gui.SimpleObj [0], doppe.ScaleBoneA, doppe.ScaleBoneB);

		// Remaining arrays get two placeholders and DogSound gets eight; SimpleObj, PlayerDogObj
		// and MapObj are already filled and left alone.
		Fill (gui, 2, ("DogSound", 8));
		Put (gui.SetumeiObj, gui.SetumeiText);
		Put (gui.DogCoinImageObj, gui.DogCoinText);
		Hide (gui.RetryButtonObj, gui.SetumeiObj, gui.GoalImageObj, gui.DogCoinImageObj);
	}
}
