/*
 * Drives a room-by-room escape game screen. Awake collects the room sprites and their UI panels
 * from two parent objects into index-matched arrays, and Start loads language, music and debug
 * settings from PlayerPrefs. SetRoom is the hub, and it reads buttons whose names are integers: a
 * non-negative name makes that room current, stored in LinkChangeRoom.NazoFlag[0] and PlayerPrefs,
 * with a zoom, slide, shrink-out or instant cut chosen by the button tag. A negative name is an
 * interaction that may use up an item from LinkItemBox before the number goes to
 * LinkChangeRoom.SetChangeRoom. The isMove flag is the shared input lock: transitions, panels and
 * scripted coroutines clear it and set it back, and SetRoom, PushButton and PushModoruButton
 * return early while it is false. Once play starts, Update counts taps and elapsed time, and both
 * are saved to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiManager : MonoBehaviour {

	public int RoomNum = 1;

	/// <summary>
	/// True for the three seconds the quit prompt is shown; Update checks it so that a held Escape
	/// key does not restart the prompt, and PushModoruButton checks it to decide between opening
	/// the prompt and leaving the scene.
	/// </summary>
	private bool isQuit = false;
	private Coroutine QuitCoroutine;
	public GameObject OuitImageObj;

	public GameObject[] RootRoomObj;
	public GameObject[] RootUIObj;
	public GameObject[] JikkenRoom;
	public GameObject[] JikkenUI;

	public GameObject UIRootObj;

	public GameObject TextUiObj;

	public GameObject ImageCamera;

	public GameObject WarpEffObj;
	public GameObject ModelRootObj;

	public Camera CanvasCamera;
	public LayerMask CanvasMask;
	public GameObject FrontCanvasObj;


	/// <summary>
	/// Input lock shared by every room change: false while a transition, the full-item-box panel or
	/// a scripted sequence runs. It starts false unless set in the inspector, and CoTextControllEnd
	/// is what first sets it true here.
	/// </summary>
	public bool isMove;

	public GameObject TestObj;

	/// <summary>
	/// Set by UseItemSound and by the answer-check coroutines; SetRoom clears it before an
	/// interaction and skips its move sound if it became true, so one click plays one sound.
	/// </summary>
	public bool isSoundUseItem = false;

	/// <summary>
	/// Loaded from PlayerPrefs in Start; 0, the default, means the BGM source is started.
	/// </summary>
	public int PlayBGM = 0;

	public AudioSource BGMAudioSource;

	public GameObject EndImageObj;
	public GameObject EndImageBGObj;

	public GameObject EndFalsObjA;
	public GameObject EndFalsObjB;
	public GameObject EndFalsObjC;

	public GameObject EndReturnMenu;

	/// <summary>
	/// Set when the ending sequence starts; from then on Escape loads the "Inter" scene at once
	/// instead of opening the quit prompt.
	/// </summary>
	public bool isEnding = false;

	public Text ItemBoxFullObjText;

	/// <summary>
	/// Filled by SetText with index 0 holding the Japanese text and 1 the English text, matching
	/// the Language value.
	/// </summary>
	public string[] ItemBoxFullText;

	public int Language = 0;//0//Japan　1//English



	public int TapCount = 0;



	/// <summary>
	/// Turned on by CoTextControllEnd and off by CoOpenDoorSound; Update counts taps and advances
	/// TimeCount only while it is true.
	/// </summary>
	public bool isTapStart = false;

	public Text TapText;


	public float TimeCount = 0f;
	public Text TimeText;

	/// <summary>
	/// -1 never equals a computed second, which is always 0 to 59, so the first SetTimeText call
	/// always saves.
	/// </summary>
	public int OldSec = -1;

	public string SaveDataName = "ChristmasHouse";

	void Awake(){

		// WaitForSeconds in the coroutines and every Time.deltaTime-driven transition here scale
		// with this value, so it is forced to normal speed when the scene wakes.
		Time.timeScale = 1.0f;
		int ColorNum = PlayerPrefs.GetInt ("Color", 0);
		if (ColorNum == 0) {
		}

		//全てのルーム画面information
		RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
		// Both arrays take their parent's child count, and the loops below fill them in hierarchy
		// order, so index n is the nth room sprite and the nth UI panel. Room numbers used
		// everywhere, including button names, are these indices. The two parents need the same
		// number of children, because later loops index RoomUIObj with RoomObj.Length.
		RoomUIObj = new GameObject[UIRootObj.transform.childCount];

		int n1 = 0;
		foreach(Transform tr in RoomSpriteObj.transform){

			RoomObj [n1] = tr.gameObject;

			n1++;

		}

		n1 = 0;
		foreach (Transform a in UIRootObj.transform) {

			RoomUIObj [n1] = a.gameObject;

			n1++;
		}

		// Every puzzle panel starts hidden; SetRoom and SetStartRoom later show the one whose name
		// matches the room number.
		foreach (Transform a in PuzzleObj.transform) {

			a.gameObject.SetActive (false);
		}

		// Puts every Image-bearing object under the rooms into its base state before any room
		// logic runs.
		ResetRoom (RoomSpriteObj);

	}



	public GameObject CanvasObj;
	public GameObject RoomSpriteObj;
	public GameObject PuzzleObj;
	public GameObject[] RoomObj;
	public GameObject[] RoomUIObj;

	public ChangeRoom LinkChangeRoom;
	public ColorChange LinkColorChange;
	public ItemBox LinkItemBox;
	public SoundScript LinkSoundScript;
	public PuzzleScript LinkPuzzleScript;
	public TextController LinkTextController;
	public EndPanelScript LinkEndPanelScript;

	public GameObject EffPosObj;


	public GameObject ItemBoxFulObj;

	public bool isDebug = false;

	public GameObject DebugObj;

	public Texture[] LUTTexture;
	public Texture LUTNight;



	void Start () {
		PlayerPrefs.SetInt ("GameType", 0);

		// Both frame objects are shown for play; CoSetRoomRLS later moves them under
		// FrontCanvasObj so they sit above sliding rooms.
		YokowakuObj.SetActive (true);
		YokowakuObj2.SetActive (true);

		//ＢＧＭ再生の有無
		PlayBGM = PlayerPrefs.GetInt("PlayBGM",0);

		Language = PlayerPrefs.GetInt ("Language", 0);


		if (PlayBGM == 0) {
			BGMAudioSource.Play ();
		}

		if(isDebug){
			DebugObj.SetActive (true);
		}else{
			DebugObj.SetActive (false);
		}


		SetStart (0);

		// SetText has to run before SetLanguageChangeObj, which indexes the array it builds; a
		// stored Language other than 0 or 1 would be out of range there.
		SetText ();

		SetLanguageChangeObj ();

		// One slot per room number. CoSetRoomZoom fills it and CoSetRoomOut reads it, so a room
		// number of 100 or more would be out of range.
		ZoomHitPos = new Vector3[100];

	}

	void Update(){

		// GetKey is true on every frame the key is held. The isQuit check keeps a held key from
		// starting the prompt again, and leaving from the prompt needs a fresh press, which
		// SetQuitAgain detects with GetKeyDown.
		if (Input.GetKey (KeyCode.Escape) && !isEnding) {
			if (!isQuit) {
				SetQuit ();
			}
		} else if (Input.GetKey (KeyCode.Escape) && isEnding) {
			SceneManager.LoadScene ("Inter");
		}

		// Taps are counted on mouse release, and time builds up only between the end of the
		// opening text and the start of the ending.
		if (isTapStart) {

			if (Input.GetMouseButtonUp (0)) {
				SetTapCount (1);
			}

			TimeCount += Time.deltaTime;
			SetTimeText (TimeCount);
		}

	}

	//窓の枠を消す
	public void SetStart(int a){
		// Any Image whose sprite is named "Waku" under the UI root and the effect positions is
		// made fully transparent; it stays in place but is not visible.
		WakuKeshi (UIRootObj, "Waku");
		WakuKeshi (EffPosObj, "Waku");

	}

	public void StartOpenPuzzle(){
		// Opens box panel 1 only when the current room is 18, the same panel CoSetRoomZoom opens
		// after zooming into room 18.
		if (LinkChangeRoom.NazoFlag [0] == 18) {
			LinkPuzzleScript.OpenBoxPanel (1);
		}
	}

	public void SetStartRoom(){

		// Shows the saved current room with no animation, hiding all other rooms and UI panels
		// first.
		for (int i = 0; i < RoomObj.Length; i++) {

			RoomObj [i].SetActive (false);
			RoomUIObj [i].SetActive (false);
		}

		RoomObj [LinkChangeRoom.NazoFlag[0]].SetActive (true);
		RoomUIObj [LinkChangeRoom.NazoFlag[0]].SetActive (true);
		// The whole UI root is hidden here; CoTextControllEnd and the scripted coroutines are what
		// turn it back on.
		UIRootObj.SetActive (false);

		ChildFalse (EffPosObj);

		// Effect and puzzle children are found by the room number as a string; for example, room
		// 18 shows EffPosObj child "18". A room with no child of that name simply gets none.
		string name = LinkChangeRoom.NazoFlag [0].ToString ();
		if (EffPosObj.transform.Find (name) != null) {
			EffPosObj.transform.Find (name).gameObject.SetActive (true);
			LinkChangeRoom.SetEff (EffPosObj.transform.Find (name).gameObject, 0);
		}

		if(LinkPuzzleScript.PuzzleObj.transform.Find(name) != null){
			LinkPuzzleScript.PuzzleObj.transform.Find(name).gameObject.SetActive(true);
		}

	}



	/// <summary>
	/// Room number before the latest SetRoom move; the slide and shrink-out transitions use it to
	/// find the room being left.
	/// </summary>
	public int OldA = 0;

	/// <summary>
	/// Hides direct children only; deeper descendants keep their own active flag but are hidden
	/// along with their parent.
	/// </summary>
	void ChildFalse(GameObject go){

		foreach (Transform a in go.transform) {

			a.gameObject.SetActive (false);
		}


	}


	/// <summary>
	/// Depth-first walk of the whole subtree; each Image whose sprite name is "Waku" gets alpha 0,
	/// whether or not its parent matched.
	/// </summary>
	void WakuKeshi(GameObject go,string name){
		
		foreach (Transform a in go.transform) {

			if (a.gameObject.GetComponent<Image> () != null) {

				if (a.gameObject.GetComponent<Image> ().sprite.name == "Waku") {

					a.gameObject.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
				
				}
			}

			if(a.childCount > 0){
				WakuKeshi (a.gameObject, name);
			}


		}
	}

	/// <summary>
	/// Walks every descendant recursively: each one that has an Image is activated if named "A" and
	/// deactivated otherwise. The walk goes into its children either way, so children of hidden
	/// objects are still reset.
	/// </summary>
	void ResetRoom(GameObject go){

		foreach (Transform a in go.transform) {

			if (a.gameObject.GetComponent<Image> () != null) {

				if (a.gameObject.name == "A") {
					a.gameObject.SetActive (true);
				} else {
					a.gameObject.SetActive (false);

				}


			}


			if(a.childCount > 0){
				ResetRoom (a.gameObject);
			}


		}
	}

	public void SetMuteFalse(){

		if (PlayBGM == 0) {
		}
	}

	/// <summary>
	/// Passes the click to SetRoom, which checks the same lock again.
	/// </summary>
	public void PushButton(GameObject go){

		if (!isMove) {
			return;
		}

		SetRoom (go);

		if (PlayBGM == 0) {
		}

	}




	public void SetNativeRoom(int start){

		if(start == 0){

			if(LinkChangeRoom.NazoFlag[0] == 1){

			}

		}

	}

	/// <summary>
	/// Button handler. The button's name must parse as an int, or int.Parse throws a
	/// FormatException.
	/// </summary>
	public void SetRoom(GameObject go){

		if (!isMove) {
			return;
		}


		int Num = int.Parse (go.name);

		LinkChangeRoom.RoomChangeNum = 1;

		//部屋移動
		if (Num >= 0) {

			// The old room's effects, effect sounds and puzzle panels are cleared first; then only
			// the puzzle panel named for the target room is shown.
			ChildFalse (EffPosObj);
			LinkSoundScript.EffFals ();

			ChildFalse (LinkPuzzleScript.PuzzleObj);
			if(LinkPuzzleScript.PuzzleObj.transform.Find(go.name) != null){
				LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
			}

			// OldA is taken before NazoFlag[0] is overwritten, so the transitions still know which
			// room is being left. The new room is saved under both the main and the backup
			// PlayerPrefs keys.
			OldA = LinkChangeRoom.NazoFlag [0];
			LinkChangeRoom.NazoFlag [0] = Num;

			PlayerPrefs.SetInt ("NazoFlag" + 0, LinkChangeRoom.NazoFlag [0]);
			PlayerPrefs.SetInt ("NazoFlagBak" + 0, LinkChangeRoom.NazoFlag [0]);

			// Zoom grows the new room out of the click point. Only the UI panels are hidden here;
			// the other room sprites are hidden when the animation ends.
			if (go.tag == "Zoom") {

				KakudaiSound ();

				for (int i = 0; i < RoomObj.Length; i++) {
					RoomUIObj [i].SetActive (false);
				}

				SetRoomZoom (RoomObj [Num],RoomUIObj[Num], go);

				// Entering room 6 while room 31's child "C" is active also issues
				// SetChangeRoom(31).
				if (Num == 6) {
					if(RoomObj [31].transform.Find ("C").gameObject.activeSelf){
						LinkChangeRoom.RoomChangeNum = 1;
						LinkChangeRoom.SetChangeRoom (31);
					}
				}


			} else if (go.tag == "R" || go.tag == "L") {

				// R and L slide the rooms sideways: the room at index OldA moves out as the new
				// one moves in.
				IdouSound ();

				for (int i = 0; i < RoomObj.Length; i++) {
					RoomUIObj [i].SetActive (false);
				}

				SetRoomRLS (RoomObj [Num], RoomObj[OldA],RoomUIObj [Num], go,go.tag);

			}else if(go.tag == "Out"){

				// Out shrinks the old room back toward the point it was zoomed in from, and also
				// closes any open puzzle panel.
				IdouSound();

				for (int i = 0; i < RoomObj.Length; i++) {
					RoomUIObj [i].SetActive (false);
				}

				SetRoomOut (RoomObj [Num], RoomObj[OldA],RoomUIObj [Num], go,go.tag);

				LinkPuzzleScript.ClosePuzzlePanel ();

			} else {
				// Any other tag swaps rooms instantly, with no animation and no input lock.
				IdouSound ();

				for (int i = 0; i < RoomObj.Length; i++) {
					RoomObj [i].SetActive (false);
					RoomUIObj [i].SetActive (false);
				}

				RoomObj [Num].SetActive (true);	
				RoomUIObj [Num].SetActive (true);
			}

			// The effect point named for the new room is shown once the transition has started.
			if (EffPosObj.transform.Find (go.name) != null) {
				EffPosObj.transform.Find (go.name).gameObject.SetActive (true);
				LinkChangeRoom.SetEff (EffPosObj.transform.Find (go.name).gameObject, 0);
			}

		}else{

			// Negative numbers are interactions: a button named "-10" gives a = 10.
			int a = -Num;

			//アイテムとのやり取り
			isSoundUseItem = false;
			// isSoundUseItem is cleared just before this call. ChackUseItem's coroutines set it
			// back to true before the call returns, because StartCoroutine runs a coroutine up to
			// its first yield before returning.
			bool i1 = ChackUseItem (a);

			// False here means the required item was not held, so the click does nothing at all,
			// not even a sound.
			if (i1) {

				// An item that can be picked up needs a free slot before SetChangeRoom and
				// StartGetItem run.
				if (LinkItemBox.CheckGetItem (a)) {

					if (LinkItemBox.CheckItemBoxEmpty ()) {

						LinkChangeRoom.SetChangeRoom (a);

						LinkItemBox.StartGetItem (a);

					} else {

						// With no free slot, the full-box panel is shown and input stays locked
						// until PushItemBoxFullButton.
						ItemBoxFulObj.SetActive (true);
						isMove = false;


					}

				} else {

					// a == 1 gets no sound and no SetChangeRoom call.
					if (a == 1) {


					} else {

						// Example: "-16" with item 5 held and CheckGetItem(16) false. ChackUseItem
						// plays UseItemSound, which sets isSoundUseItem, so no move sound is added
						// here before SetChangeRoom(16).
						if (!isSoundUseItem) {
							IdouSound ();
						}

						LinkChangeRoom.SetChangeRoom (a);

					}


				}

			}


		}


	}



	/// <summary>
	/// Locks input, shows room 25's "B", stores a value under "SetumeiOpen" plus SaveDataName, then
	/// loads the "DogGoal" scene after half a second. isMove is not restored here because the scene
	/// is replaced.
	/// </summary>
	IEnumerator CoMiniGame(){

		isMove = false;


		MiniGameStartSound ();

		RoomObj [25].transform.Find ("B").gameObject.SetActive (true);

		PlayerPrefs.SetInt ("SetumeiOpen" + SaveDataName, 1);

		yield return new WaitForSeconds (0.5f);

		SceneManager.LoadScene ("DogGoal");


	}

	/// <summary>
	/// Plays a step-by-step sequence in room 3 at 0.5 s intervals: J, then N and K, then K swapped
	/// for L, then L for M. The UI root stays hidden throughout, so no button can be pressed
	/// mid-sequence, and the sequence ends with SetChangeRoom(67).
	/// </summary>
	IEnumerator CoPutBone(){

		UIRootObj.SetActive (false);

		RoomObj [3].transform.Find ("J").gameObject.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		RoomObj [3].transform.Find ("N").gameObject.SetActive (true);
		RoomObj [3].transform.Find ("K").gameObject.SetActive (true);

		yield return new WaitForSeconds (0.5f);


		RoomObj [3].transform.Find ("K").gameObject.SetActive (false);
		RoomObj [3].transform.Find ("L").gameObject.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		RoomObj [3].transform.Find ("L").gameObject.SetActive (false);
		RoomObj [3].transform.Find ("M").gameObject.SetActive (true);
		RoomObj [3].transform.Find ("J").gameObject.SetActive (false);

		UIRootObj.SetActive (true);

		LinkChangeRoom.SetChangeRoom (67);
	}

	/// <summary>
	/// Same pattern in room 14: E, F and G are each shown in turn for 0.5 s with the UI root
	/// hidden, ending in SetChangeRoom(25).
	/// </summary>
	IEnumerator CoOpenMadoKagi(){

		RoomObj[14].transform.Find("E").gameObject.SetActive(true);
		UIRootObj.SetActive(false);

		yield return new WaitForSeconds (0.5f);


		RoomObj[14].transform.Find("E").gameObject.SetActive(false);
		RoomObj [14].transform.Find ("F").gameObject.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		RoomObj [14].transform.Find ("F").gameObject.SetActive (false);
		RoomObj [14].transform.Find ("G").gameObject.SetActive (true);


		yield return new WaitForSeconds (0.5f);

		RoomObj [14].transform.Find ("G").gameObject.SetActive (false);

		UIRootObj.SetActive (true);

		LinkChangeRoom.SetChangeRoom (25);


	}

	/// <summary>
	/// SetChangeRoom(44) is issued before CoCheckFoodSound starts, and that check also requires
	/// NazoFlag[44] == 1.
	/// </summary>
	IEnumerator CoPutJucie(){

		RoomObj [16].transform.Find ("B").gameObject.SetActive (true);
		UIRootObj.SetActive (false);

		yield return new WaitForSeconds (1f);


		RoomObj [16].transform.Find ("B").gameObject.SetActive (false);

		UIRootObj.SetActive (true);

		LinkChangeRoom.SetChangeRoom (44);



		StartCoroutine (CoCheckFoodSound());

	}

	/// <summary>
	/// Swaps room 21's A for B for one second with the UI hidden, then issues SetChangeRoom(42).
	/// </summary>
	IEnumerator CoMakeJucie(){

		RoomObj [21].transform.Find ("A").gameObject.SetActive (false);
		RoomObj [21].transform.Find ("B").gameObject.SetActive (true);
		UIRootObj.SetActive (false);

		yield return new WaitForSeconds (1f);


		RoomObj [21].transform.Find ("B").gameObject.SetActive (false);

		UIRootObj.SetActive (true);

		LinkChangeRoom.SetChangeRoom (42);

	}

	/// <summary>
	/// Waits one frame before reading the flags, so writes made later in the frame that started it
	/// are seen. Only NazoFlag[5..8] equal to 3, 1, 2, 0 plays the success sound and issues
	/// SetChangeRoom(9).
	/// </summary>
	IEnumerator CoMoveStar(){

		yield return 0;

		if (LinkChangeRoom.NazoFlag [5] == 3 && LinkChangeRoom.NazoFlag [6] == 1 && LinkChangeRoom.NazoFlag [7] == 2 && LinkChangeRoom.NazoFlag [8] == 0) {

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (9);
		} else {

			LinkPuzzleScript.PushPuzzleButtonSound ();
		}

	}


	IEnumerator CoOpenCheckCupBox(){

		yield return 0;

		// All twelve flags from 14 to 25 must match at once: each one must be 1 except 15 and 25,
		// which must be 0. Anything else plays only the button sound.
		if (LinkChangeRoom.NazoFlag [14] == 1
                && LinkChangeRoom.NazoFlag [15] == 0
                && LinkChangeRoom.NazoFlag [16] == 1
                && LinkChangeRoom.NazoFlag [17] == 1
                && LinkChangeRoom.NazoFlag [18] == 1
                && LinkChangeRoom.NazoFlag [19] == 1
                && LinkChangeRoom.NazoFlag [20] == 1
                && LinkChangeRoom.NazoFlag [21] == 1
                && LinkChangeRoom.NazoFlag [22] == 1
                && LinkChangeRoom.NazoFlag [23] == 1
                && LinkChangeRoom.NazoFlag [24] == 1
                && LinkChangeRoom.NazoFlag [25] == 0) {

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (26);

		} else {

			LinkPuzzleScript.PushPuzzleButtonSound ();

		}


	}


	IEnumerator CoShowerOn(){

		RoomObj [4].transform.Find ("D").gameObject.SetActive (true);
		UIRootObj.SetActive (false);

		yield return new WaitForSeconds (1f);


		RoomObj [4].transform.Find ("D").gameObject.SetActive (false);

		UIRootObj.SetActive (true);

		// Progress happens only if NazoFlag[9] is 1 when the one-second animation ends; otherwise
		// the animation plays and nothing changes.
		if(LinkChangeRoom.NazoFlag[9] == 1){
			LinkChangeRoom.SetChangeRoom (8);
		}

	}

	/// <summary>
	/// Locks input for the 1.5 s sequence. Effect 17 is placed at EffPosObj child "18", which must
	/// exist, or Find returns null and the call throws.
	/// </summary>
	IEnumerator CoChessEff(){

		isMove = false;

		RoomObj [18].transform.Find ("C").gameObject.SetActive (true);
		yield return new WaitForSeconds (1f);

		LinkChangeRoom.SetEff (EffPosObj.transform.Find ("18").gameObject, 17);
		RoomObj [18].transform.Find ("D").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		LinkChangeRoom.SetChangeRoom (114);



		isMove = true;
	}

	/// <summary>
	/// Room 64 shows D, then a flash of A and B, then E, over about 3.5 s, with effects 14, 15 and
	/// 16 at its effect point. Room 17's F and G are also turned on before SetChangeRoom(112), so
	/// that room already shows the result when it is visited.
	/// </summary>
	IEnumerator CoBossEff(){

		isMove = false;

		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);

		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,14);
		yield return new WaitForSeconds(0.5f);

		RoomObj[64].transform.Find("A").gameObject.SetActive(true);
		RoomObj[64].transform.Find("B").gameObject.SetActive(true);
		RoomObj[64].transform.Find("D").gameObject.SetActive(false);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,15);
		yield return new WaitForSeconds(0.5f);

		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);

		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject,16);
		RoomObj[64].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("G").gameObject.SetActive(true);

		LinkChangeRoom.SetChangeRoom(112);

		isMove = true;

	}



	/// <summary>
	/// Effect 9 plays, then SetChangeRoom(86) after 0.5 s, then effect 10 after another 0.5 s.
	/// After 2 s more, input is released and SetChangeRoom(86) is issued again.
	/// </summary>
	IEnumerator CoKobitoEff(){

		isMove = false;

		LinkChangeRoom.SetEff (EffPosObj.transform.Find ("13").gameObject, 9);


		yield return new WaitForSeconds (0.5f);

		//イベントシーンに移動
		LinkChangeRoom.SetChangeRoom (86);




		yield return new WaitForSeconds (0.5f);


			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("13").gameObject, 10);



			yield return new WaitForSeconds (2f);


			isMove = true;




			LinkChangeRoom.SetChangeRoom (86);

	}

	/// <summary>
	/// f is passed straight to SetChangeRoom. Room 52's "B" is shown for at least 0.5 s, then the
	/// loop checks each frame for a new left-button press, so the press that started the sequence
	/// cannot also dismiss it.
	/// </summary>
	IEnumerator CoSetTuboOwan(int f){

		isMove = false;

		RoomObj [52].transform.Find ("B").gameObject.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		while (!Input.GetMouseButtonDown (0)) {
			yield return 0;
		}

		RoomObj [52].transform.Find ("B").gameObject.SetActive (false);

		LinkChangeRoom.SetChangeRoom (f);

		LinkChangeRoom.SetEff (EffPosObj.transform.Find ("52").gameObject, 0);

		isMove = true;
	}



	public void PushItemBoxFullButton(){

		// Closes the full-box panel and lifts the lock that SetRoom set when it opened the panel.
		ItemBoxFulObj.SetActive (false);
		isMove = true;

	}

	public void PushBackMenuGui(){

		// Shows the end image as opaque black and swaps the background sprite to BlackSplite
		// before closing the end panel.
		EndImageObj.SetActive (true);
		Color c = new Color (0f, 0f, 0f, 1f);
		EndImageObj.GetComponent<Image> ().color = c;
		BGImageObj.GetComponent<Image> ().sprite = BlackSplite;

		LinkEndPanelScript.CloseEndPanel ();

	}


	public GameObject BGImageObj;


	public Sprite BlackSplite;





	/// <summary>
	/// Maps interaction numbers that need an item to an ItemBox slot and uses the item up: 10 to 13
	/// use slots 1 to 4, 16 uses 5, 28 uses 9, 29 uses 8, 30 uses 6, 34 uses 7, 35 uses 10 and 37
	/// uses 11. A slot is held when its ItemFlag is 1; then the item is deleted, a sound or check
	/// starts, and the method returns true. An unheld slot returns false. Any number not listed
	/// returns true and uses nothing.
	/// </summary>
	bool ChackUseItem(int a){

		bool b = true;

		if (a == 10) {

			b = false;

			if (LinkItemBox.ItemFlag [1] == 1) {

				b = true;

				// The coroutine only sets isSoundUseItem now; its actual test runs a frame later,
				// after DelItemBox and SetRoom's SetChangeRoom call have run.
				StartCoroutine (CoCheckPutPresentItem ());

				LinkItemBox.DelItemBox (1);

			} 
		}

		if (a == 11) {

			b = false;

			if (LinkItemBox.ItemFlag [2] == 1) {

				b = true;


				StartCoroutine (CoCheckPutPresentItem());

				LinkItemBox.DelItemBox (2);
			} 


		}

		if (a == 12) {

			b = false;

			if (LinkItemBox.ItemFlag [3] == 1) {

				b = true;

				StartCoroutine (CoCheckPutPresentItem ());

				LinkItemBox.DelItemBox (3);
			}

		}

		if (a == 13) {

			b = false;

			if (LinkItemBox.ItemFlag [4] == 1) {

				b = true;

				StartCoroutine (CoCheckPutPresentItem());

				LinkItemBox.DelItemBox (4);
			}

		}


		if (a == 16) {

			b = false;

			if (LinkItemBox.ItemFlag [5] == 1) {

				b = true;
				
				UseItemSound ();

				LinkItemBox.DelItemBox (5);
			}

		}

		if (a == 28) {

			b = false;

			if (LinkItemBox.ItemFlag [9] == 1) {

				b = true;
				
				UseItemSound ();

				LinkItemBox.DelItemBox (9);
			}

		}

		if (a == 29) {

			b = false;

			if (LinkItemBox.ItemFlag [8] == 1) {

				b = true;
				
				UseItemSound ();


				LinkItemBox.DelItemBox (8);
			}





		}

		if (a == 30) {

			b = false;

			if (LinkItemBox.ItemFlag [6] == 1) {

				b = true;
				
				UseItemSound ();


				LinkItemBox.DelItemBox (6);
			}

		}



		//星屑
		if (a == 34) {

			b = false;

			if (LinkItemBox.ItemFlag [7] == 1) {

				b = true;

				StartCoroutine (CoCheckPutHoshiYukiItem());

				LinkItemBox.DelItemBox (7);
			}

		}


		//星雪
		if (a == 35) {

			b = false;

			if (LinkItemBox.ItemFlag [10] == 1) {

				b = true;
				
				StartCoroutine (CoCheckPutHoshiYukiItem());

				LinkItemBox.DelItemBox (10);
			}

		}


		//ケーキ
		if (a == 37) {

			b = false;

			if (LinkItemBox.ItemFlag [11] == 1) {

				b = true;

				// Slot 11 starts the ending sequence instead of an answer check.
				StartCoroutine (CoOpenDoorSound());


				LinkItemBox.DelItemBox (11);
			}

		}

		return b;


	}

	/// <summary>
	/// After one frame, the success sound plays only if room 32 has both "B" and "C" active;
	/// otherwise the plain item sound plays.
	/// </summary>
	IEnumerator CoCheckPutHoshiYukiItem(){

		isSoundUseItem = true;

		yield return 0;


		if (RoomObj[32].transform.Find("B").gameObject.activeSelf && RoomObj[32].transform.Find("C").gameObject.activeSelf) {

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		} else {

			UseItemSound ();


		}


	}

	/// <summary>
	/// After one frame, room 22's "F" being active chooses the success sound over the plain item
	/// sound.
	/// </summary>
	IEnumerator CoCheckPutPresentItem(){

		isSoundUseItem = true;

		yield return 0;

		if (RoomObj[22].transform.Find("F").gameObject.activeSelf) {

			
			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		} else {
			UseItemSound ();
		}


	}


	IEnumerator CoUseDriver(){

		yield return 0;

		// Requires NazoFlag 29 to 32 to all equal 1; only then is slot 5 deleted and
		// SetChangeRoom(33) issued. Otherwise nothing happens, not even a sound.
		if (LinkChangeRoom.NazoFlag [29] == 1
                && LinkChangeRoom.NazoFlag [30] == 1
                && LinkChangeRoom.NazoFlag [31] == 1
                && LinkChangeRoom.NazoFlag [32] == 1) {

			LinkItemBox.DelItemBox (5);

			LinkChangeRoom.RoomChangeNum = 1;

			LinkChangeRoom.SetChangeRoom (33);
		}

	}


	/// <summary>
	/// The lock is set here, before the coroutine starts, and is released only at the coroutine's
	/// end.
	/// </summary>
	void SetRoomRLS(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		isMove = false;

		StartCoroutine (CoSetRoomRLS (room,oldroom, ui, go, RLtag));

	}

	/// <summary>
	/// Only its world x is used, as the offset (mirrored for L) that slides start from.
	/// </summary>
	public GameObject HashiObj;


	IEnumerator CoSetRoomRLS(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		int Num = int.Parse (go.name);

		Vector3 WorldPos = Vector3.zero;

		// R starts the new room at twice HashiObj's x and pushes the old room to minus twice that;
		// L mirrors both. Any other tag leaves x at 0, so nothing visibly slides.
		if (RLtag == "R") {
			WorldPos.x = (HashiObj.transform.position.x);
		}else if(RLtag == "L"){
			WorldPos.x = (-HashiObj.transform.position.x);
		}

		// Both rooms and the puzzle root move under FrontCanvasObj for the slide and draw in
		// sibling order: old room, new room, the two frame objects, then the puzzle root on top.
		// The frames stay under FrontCanvasObj afterwards.
		oldroom.transform.SetParent (FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

		room.transform.SetParent (FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.SetAsLastSibling ();

		YokowakuObj.transform.SetParent (FrontCanvasObj.transform);
		YokowakuObj.transform.SetAsLastSibling ();
		YokowakuObj2.transform.SetParent (FrontCanvasObj.transform);
		YokowakuObj2.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

		room.SetActive (true);

		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;


		// SpeedTimer grows by 20 per second and Timer grows by SpeedTimer per second, so Timer is
		// about 10t² and the slide speeds up, ending after about 0.32 s. At 60 fps, Timer =
		// n(n+1)/360 first reaches 1 at frame 19. Mathf.Lerp clamps, so the last frame's overshoot
		// lands exactly on the end position.
		float Timer = 0f;
		float SpeedTimer = 0f;

		Vector3 cpos = FrontCanvasObj.transform.position;
		while (Timer < 1f) {

			SpeedTimer += Time.deltaTime * 20f;

			Timer += Time.deltaTime * SpeedTimer;

			//2Dのポジションを変更する
			Vector3 pos = room.transform.position;
			pos.x = Mathf.Lerp (WorldPos.x*2, cpos.x, Timer);
			pos.y = cpos.y;
			pos.z = cpos.z;
			room.transform.position = pos;


			Vector3 oldpos = oldroom.transform.position;
			oldpos.x = Mathf.Lerp (cpos.x, (-WorldPos.x*2), Timer);
			oldpos.y = cpos.y;
			oldpos.z = cpos.z;
			oldroom.transform.position = oldpos;


			// The puzzle root follows the incoming room so that its panel moves with it.
			LinkPuzzleScript.PuzzleObj.transform.position = pos;

			yield return 0;
		}

		// The other rooms are hidden only after the motion, which is when the old room disappears.
		// The new room's UI is shown last, so its buttons are unavailable while it moves.
		for (int i = 0; i < RoomObj.Length; i++) {

			if (i != Num) {
				RoomObj [i].SetActive (false);
				RoomUIObj [i].SetActive (false);
			}

		}

		// Both rooms go back under RoomSpriteObj at the canvas position and full scale; the new
		// room becomes the last sibling so it draws above the rest.
		oldroom.transform.SetParent (RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

		room.transform.SetParent (RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

		ui.SetActive (true);


		isMove = true;

		SetNativeRoom (0);

	}




	void SetRoomOut(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		isMove = false;

		StartCoroutine (CoSetRoomOut (room,oldroom, ui, go, RLtag));

	}

	IEnumerator CoSetRoomOut(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		int Num = int.Parse (go.name);

		Vector3 WorldPos = Vector3.zero;

		// CoSetRoomZoom stores each point under the room being entered, so this is where the room
		// now being left was zoomed in from; if no point was ever stored, it is Vector3.zero.
		WorldPos = ZoomHitPos[OldA];


		// This time the old room is the last sibling, so it shrinks on top of the new room, which
		// is already in place, with the puzzle root above both.
		room.transform.SetParent (FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);

		oldroom.transform.SetParent (FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);
		oldroom.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

		room.SetActive (true);

		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

		oldroom.transform.position = WorldPos;

		float Timer = 0f;
		float SpeedTimer = 0f;

		Vector3 cpos = FrontCanvasObj.transform.position;
		while (Timer < 1f) {

			SpeedTimer += Time.deltaTime * 20f;

			Timer += Time.deltaTime * SpeedTimer;

			//2Dのポジションを変更する
			Vector3 pos = oldroom.transform.position;
			// The old room moves from the centre to the stored point while its scale drops from 1
			// to 0, the reverse of a zoom-in, on the same roughly 0.32 s Timer curve.
			pos.x = Mathf.Lerp (cpos.x, WorldPos.x, Timer);
			pos.y = Mathf.Lerp (cpos.y, WorldPos.y, Timer);
			pos.z = cpos.z;
			oldroom.transform.position = pos;


			Vector3 sc = oldroom.transform.localScale;
			sc.x = Mathf.Lerp (1, 0, Timer);
			sc.y = Mathf.Lerp (1, 0, Timer);
			sc.z = Mathf.Lerp (1, 0, Timer);
			oldroom.transform.localScale = sc;

			yield return 0;
		}

		for (int i = 0; i < RoomObj.Length; i++) {

			if (i != Num) {
				RoomObj [i].SetActive (false);
				RoomUIObj [i].SetActive (false);
			}

		}

		oldroom.transform.SetParent (RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

		room.transform.SetParent (RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

		ui.SetActive (true);


		isMove = true;

		SetNativeRoom (0);

		// Leaving the object named "Room (13)" for room 3 sets saved flag 17 to 0 through
		// PlayerPrefsSetInt, hides room 13's B and C, and shows its interaction buttons "-17" and
		// "-18" again. The test uses the GameObject name, not the index.
		if (Num == 3) {

			if (oldroom.name == "Room (13)") {
				//こっちも戻さないと
				LinkChangeRoom.PlayerPrefsSetInt (17, 0);
				RoomObj [13].transform.Find ("B").gameObject.SetActive (false);
				RoomObj [13].transform.Find ("C").gameObject.SetActive (false);
				RoomUIObj [13].transform.Find ("-17").gameObject.SetActive (true);
				RoomUIObj [13].transform.Find ("-18").gameObject.SetActive (true);
			}
		}



	}


	/// <summary>
	/// Sideways transition with a squash effect; it locks input the same way as SetRoomRLS.
	/// </summary>
	void SetRoomRL(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		isMove = false;

		StartCoroutine (CoSetRoomRL (room,oldroom, ui, go, RLtag));

	}



	IEnumerator CoSetRoomRL(GameObject room,GameObject oldroom, GameObject ui, GameObject go,string RLtag){

		int Num = int.Parse (go.name);

		Vector3 WorldPos = Vector3.zero;

		if (RLtag == "R") {
			WorldPos.x = HashiObj.transform.position.x;
		}else if(RLtag == "L"){
			WorldPos.x = -HashiObj.transform.position.x;
		}

		oldroom.transform.SetParent (FrontCanvasObj.transform);
		oldroom.transform.position = FrontCanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

		room.transform.SetParent (FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

		room.SetActive (true);

		// The new room starts at zero width at plus or minus HashiObj's x (not doubled, as in
		// CoSetRoomRLS) and opens to full width as it reaches the centre.
		room.transform.localScale = new Vector3 (0f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (0f, 1f, 1f);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;


		float Timer = 0f;
		float SpeedTimer = 0f;

		Vector3 cpos = FrontCanvasObj.transform.position;
		while (Timer < 1f) {

			SpeedTimer += Time.deltaTime * 20f;

			Timer += Time.deltaTime * SpeedTimer;

			//2Dのポジションを変更する
			Vector3 pos = room.transform.position;
			pos.x = Mathf.Lerp (WorldPos.x, cpos.x, Timer);
			pos.y = cpos.y;
			pos.z = cpos.z;
			room.transform.position = pos;


			Vector3 oldpos = oldroom.transform.position;
			oldpos.x = Mathf.Lerp (cpos.x, -WorldPos.x, Timer);
			oldpos.y = cpos.y;
			oldpos.z = cpos.z;
			oldroom.transform.position = oldpos;


			LinkPuzzleScript.PuzzleObj.transform.position = pos;


			Vector3 sc = room.transform.localScale;
			sc.x = Mathf.Lerp (0, 1, Timer);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;

			// The old room gets the matching width, 1 minus the new room's, with the same y and z;
			// at Timer 0.25 the widths are 0.25 for the new room and 0.75 for the old.
			sc.x = 1-sc.x;
			oldroom.transform.localScale = sc;

			yield return 0;
		}

		for (int i = 0; i < RoomObj.Length; i++) {

			if (i != Num) {
				RoomObj [i].SetActive (false);
				RoomUIObj [i].SetActive (false);
			}

		}

		oldroom.transform.SetParent (RoomSpriteObj.transform);
		oldroom.transform.position = CanvasObj.transform.position;
		oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

		room.transform.SetParent (RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);
		room.transform.SetAsLastSibling ();

		LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

		ui.SetActive (true);


		isMove = true;

	}

	/// <summary>
	/// Canvas-space points where zooms began, indexed by the room number that was entered;
	/// allocated in Start.
	/// </summary>
	Vector3[] ZoomHitPos;

	void SetRoomZoom(GameObject room,GameObject ui, GameObject go){

		isMove = false;

		StartCoroutine (CoSetRoomZoom (room,ui,go));

	}




	IEnumerator CoSetRoomZoom(GameObject room,GameObject ui, GameObject go){

		int Num = int.Parse (go.name);

		Vector3 WorldPos = Vector3.zero;

		RaycastHit hit;
		// Raycast from CanvasCamera through the mouse position, limited to 100 units and
		// CanvasMask. On a miss, WorldPos stays at the origin, the zoom grows from there, and the
		// stored point for this room is left unchanged.
		if (Physics.Raycast (CanvasCamera.ScreenPointToRay (Input.mousePosition), out hit, 100, CanvasMask)) {
			WorldPos = hit.point;
			// NazoFlag[0] already holds the new room number, because SetRoom writes it before
			// SetRoomZoom is called.
			ZoomHitPos[LinkChangeRoom.NazoFlag[0]] = hit.point;
		}

		room.transform.SetParent (FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);


		LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();


		room.SetActive (true);

		// The room starts at zero size at the click point; position and all three scale axes use
		// the same Timer, so the room reaches the centre and full size together.
		room.transform.localScale = new Vector3 (0f, 0f, 1f);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (0f, 0f, 1f);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;


		float Timer = 0f;
		float SpeedTimer = 0f;

		Vector3 cpos = FrontCanvasObj.transform.position;
		while (Timer < 1f) {

			SpeedTimer += Time.deltaTime * 20f;

			Timer += Time.deltaTime * SpeedTimer;

			//2Dのポジションを変更する
			Vector3 pos = room.transform.position;
			pos.x = Mathf.Lerp (WorldPos.x, cpos.x, Timer);
			pos.y = Mathf.Lerp (WorldPos.y, cpos.y, Timer);
			pos.z = Mathf.Lerp (WorldPos.z, cpos.z, Timer);
			room.transform.position = pos;



			LinkPuzzleScript.PuzzleObj.transform.position = pos;

			Vector3 sc = room.transform.localScale;
			sc.x = Mathf.Lerp (0, 1, Timer);
			sc.y = Mathf.Lerp (0, 1, Timer);
			sc.z = Mathf.Lerp (0, 1, Timer);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;

			yield return 0;
		}

		for (int i = 0; i < RoomObj.Length; i++) {

			if (i != Num) {
				RoomObj [i].SetActive (false);
				RoomUIObj [i].SetActive (false);
			}

		}


		room.transform.SetParent (RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3 (1f, 1f, 1f);

		LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

		ui.SetActive (true);

		isMove = true;

		SetNativeRoom (0);

		// Zooming into room 18 opens box panel 1 after the animation, once input is unlocked.
		if (Num == 18) {

			LinkPuzzleScript.OpenBoxPanel (1);

		}




	}



	public void TextControllEnd(){

		StartCoroutine (CoTextControllEnd ());

	}

	/// <summary>
	/// Waits 0.5 s between hiding the text UI and showing the game UI; this is where input, tap
	/// counting and time counting begin.
	/// </summary>
	IEnumerator CoTextControllEnd(){

		TextUiObj.SetActive (false);

		yield return new WaitForSeconds (0.5f);

		UIRootObj.SetActive (true);

		isMove = true;

		isTapStart = true;

	}


	public void TextControllGameEnd(){
		
		StartCoroutine (CoTextControllGameEnd());

	}

	/// <summary>
	/// Hides the text UI and opens the end panel half a second later.
	/// </summary>
	IEnumerator CoTextControllGameEnd(){

		TextUiObj.SetActive (false);

		yield return new WaitForSeconds (0.5f);

		LinkEndPanelScript.OpenEndPanel ();


	}



	/// <summary>
	/// The room index comes from LinkChangeRoom.X0Current. Joining the strings gives the child
	/// names "X0", "XX1", "XXX2" and "XXXX3". All four must be active for the success sound;
	/// otherwise the plain item sound plays. A missing child makes Find return null, and the line
	/// throws.
	/// </summary>
	IEnumerator CoCheckCookieSound(){

		int n = LinkChangeRoom.X0Current;

		string x = "X";
		string xx = "XX";
		string xxx = "XXX";
		string xxxx = "XXXX";

		string b0 = "0";
		string b1 = "1";
		string b2 = "2";
		string b3 = "3";

		isSoundUseItem = true;

		yield return 0;

		if (RoomObj [n].transform.Find (x + b0).gameObject.activeSelf
                && RoomObj [n].transform.Find (xx + b1).gameObject.activeSelf
                && RoomObj [n].transform.Find (xxx + b2).gameObject.activeSelf
                && RoomObj [n].transform.Find (xxxx + b3).gameObject.activeSelf) {

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		}else{
			UseItemSound ();
		}

	}

	/// <summary>
	/// Same check using the room from Z0Current and the children "Z0", "ZZ1", "ZZZ2" and "ZZZZ3".
	/// </summary>
	IEnumerator CoCheckPenPenSound(){

		int n = LinkChangeRoom.Z0Current;

		string z = "Z";
		string zz = "ZZ";
		string zzz = "ZZZ";
		string zzzz = "ZZZZ";

		string b0 = "0";
		string b1 = "1";
		string b2 = "2";
		string b3 = "3";

		isSoundUseItem = true;

		yield return 0;

		if (RoomObj [n].transform.Find (z + b0).gameObject.activeSelf
                && RoomObj [n].transform.Find (zz + b1).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzz + b2).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzzz + b3).gameObject.activeSelf) {
			//答え合わせOKなら　このまま進めて鍵開け完成
			LinkPuzzleScript.PushPuzzleOkOpenSound ();


		}else{
			UseItemSound ();
		}

	}

	/// <summary>
	/// Same four-child Z check, fixed to room 23.
	/// </summary>
	IEnumerator CoCheckDollSound(){

		int n = 23;

		string z = "Z";
		string zz = "ZZ";
		string zzz = "ZZZ";
		string zzzz = "ZZZZ";

		string b0 = "0";
		string b1 = "1";
		string b2 = "2";
		string b3 = "3";

		isSoundUseItem = true;

		yield return 0;

		if (RoomObj [n].transform.Find (z + b0).gameObject.activeSelf
                && RoomObj [n].transform.Find (zz + b1).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzz + b2).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzzz + b3).gameObject.activeSelf) {
			//答え合わせOKなら　このまま進めて鍵開け完成

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		}else{
			UseItemSound ();
		}

	}

	/// <summary>
	/// Same check in room 16, but with the digits in a different order ("Z3", "ZZ2", "ZZZ0",
	/// "ZZZZ1") and with NazoFlag[44] == 1 also required.
	/// </summary>
	IEnumerator CoCheckFoodSound(){

		int n = 16;

		string z = "Z";
		string zz = "ZZ";
		string zzz = "ZZZ";
		string zzzz = "ZZZZ";

		string b0 = "3";
		string b1 = "2";
		string b2 = "0";
		string b3 = "1";

		isSoundUseItem = true;

		yield return 0;

		if (RoomObj [n].transform.Find (z + b0).gameObject.activeSelf
                && RoomObj [n].transform.Find (zz + b1).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzz + b2).gameObject.activeSelf
                && RoomObj [n].transform.Find (zzzz + b3).gameObject.activeSelf
                && LinkChangeRoom.NazoFlag [44] == 1) {
			//答え合わせOKなら　このまま進めて鍵開け完成

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		}else{
			UseItemSound ();
		}

	}

	IEnumerator CoCheckPutSound(){

		isSoundUseItem = true;

		yield return 0;

		// Room 2 must have J, K, L and M all active for the success sound.
		if (RoomObj[2].transform.Find("J").gameObject.activeSelf
                && RoomObj[2].transform.Find("K").gameObject.activeSelf
                && RoomObj[2].transform.Find("L").gameObject.activeSelf
                && RoomObj[2].transform.Find("M").gameObject.activeSelf) {

			LinkPuzzleScript.PushPuzzleOkOpenSound ();

		} else {
			UseItemSound ();
		}


	}

	/// <summary>
	/// Marks the item sound as played, waits one frame, then plays the breaking sound.
	/// </summary>
	IEnumerator CoBreakButaSound(){

		isSoundUseItem = true;

		yield return 0;


		LinkPuzzleScript.BreakeButaSound ();

	}

	IEnumerator CoOpenDoorSound(){

		//エンディングを始める
		isSoundUseItem = true;

		// Locks input, stops tap and time counting, and marks the ending, so from now on Escape
		// goes straight to "Inter".
		isMove = false;
		isTapStart = false;

		isEnding = true;

		yield return 0;

		OpenDoorSound ();
		RoomUIObj [0].SetActive (false);

		yield return new WaitForSeconds (0.5f);

		//徐々に黒画面フェードイン

		EndImageObj.SetActive (true);

		float Timer = 0f;
		Color c = new Color (1f, 1f, 1f, 0f);

		// Timer adds real frame time, so each fade lasts about one second; alpha follows Timer
		// directly.
		while (Timer < 1f) {
			Timer += Time.deltaTime;
			c.a = Timer;
			EndImageObj.GetComponent<Image> ().color = c;


			yield return 0;
		}

		// These three objects are hidden while the screen is fully covered, so the change is not
		// seen.
		EndFalsObjA.SetActive (false);
		EndFalsObjB.SetActive (false);
		EndFalsObjC.SetActive (false);

		yield return new WaitForSeconds (0.5f);

		Timer = 0f;
		EndImageBGObj.SetActive (true);

		//徐々にフェードアウト
		while (Timer < 1f) {
			Timer += Time.deltaTime;
			// The fade-out uses the same timing, with alpha at 1 minus Timer.
			c.a = 1f-Timer;
			EndImageObj.GetComponent<Image> ().color = c;


			yield return 0;
		}

		EndImageObj.SetActive (false);


		// Hands control to the text controller once the screen is clear.
		LinkTextController.ChangeStart ();

	}


	public GameObject YokowakuObj;
	public GameObject YokowakuObj2;


	//ゴール時間計測

	public void SetTimeText(float t){

		// Splits the seconds into hours, minutes and whole seconds by truncation: t = 3725.4 gives
		// H = 1, MS = 125.4, M = 2 and S = 5.
		int H = (int)(t/3600);
		float MS = t % 3600;
		int M = (int)(MS / 60);
		int S = (int)(MS%60);


		// Saves only when the whole-second value changes, so PlayerPrefs is written about once per
		// second instead of every frame. It saves the TimeCount field, which Update passes in as
		// t. The debug text has no zero padding, for example "Time 1:2:5".
		if (OldSec != S) {
			PlayerPrefs.SetFloat ("TimeCount",TimeCount);
			PlayerPrefs.SetFloat ("TimeCountBak",TimeCount);
			if (isDebug) {
				TimeText.text = "Time " + H.ToString () + ":" + M.ToString () + ":" + S.ToString ();
			}
			OldSec = S;
		}

	}

	public void SetTapCount(int a){

		// a may be negative; each call updates the tally, its label and both PlayerPrefs keys.
		TapCount += a;

		TapText.text = "Tap : " + TapCount.ToString ();

		PlayerPrefs.SetInt ("TapCount", TapCount);
		PlayerPrefs.SetInt ("TapCountBak", TapCount);

	}

	void SetText(){

		// Index 0 is Japanese and 1 is English, matching Language.
		ItemBoxFullText = new string[2];

		ItemBoxFullText [0] = "アイテムボックスが\nいっぱいです。";	
		ItemBoxFullText [1] = "The item box is full.";

	}

	void SetLanguageChangeObj(){

		ItemBoxFullObjText.text = ItemBoxFullText [Language];

	}



	//戻る　＋　Exitで終わる

	public void PushModoruButton(){

		if (!isMove) {
			return;
		}

		// Subtracts one tap. While counting is on, Update adds one for the same mouse release, so
		// pressing this button nets zero.
		SetTapCount (-1);

		LinkSoundScript.PlaySound (0, 1f);

		// The first press shows the quit prompt; a press while the prompt is still up loads
		// "Inter".
		if (!isQuit) {
			SetQuit ();
		} else {
			SetSceneLoad ();
		}

	}

	public void SetReturnTitle(){

		SetSceneLoad ();

	}




	/// <summary>
	/// Scene exit used by the back button, the quit prompt and SetReturnTitle.
	/// </summary>
	public void SetSceneLoad(){

		SceneManager.LoadScene("Inter");

	}

	public SetNativeAd LinkSetNativeAd;

	public void SetColseNativeAd(){

	}

	public void SetOpenNativeAd(int a){

		//切り替え用でこの関数は残しているだけ

	}





	private void SetQuit(){


		QuitCoroutine = StartCoroutine (SetQuitAgain ());


	}


	/// <summary>
	/// Prompt alpha over 3 s: it rises with Timer during the first second, holds at 1 until 2 s,
	/// then falls as 3 minus Timer; for example, Timer 2.5 gives 0.5. At exactly 2.0 no branch
	/// matches, and the previous value is kept.
	/// </summary>
	IEnumerator SetQuitAgain(){

		isQuit = true;

		float Timer = 0f;

		float x = 0f;

		Color c = new Color (1f, 1f, 1f, 0f);

		OuitImageObj.SetActive (true);


		OuitImageObj.GetComponent<Image> ().color = c;

		while (Timer < 3f) {

			// The yield comes before the key check, so the Escape press that opened the prompt in
			// Update is never seen here; GetKeyDown only catches a new press.
			yield return 0;


			Timer += Time.deltaTime;

			if (Timer < 1f) {
				x = Timer;
			} 

			if (Timer >= 1f && Timer < 2f) {
				x = 1f;
			} 

			if (Timer > 2f) {
				x = 3f - Timer;
			} 

			if (x < 0f) {
				x = 0f;
			}

			c.a = x;

			OuitImageObj.GetComponent<Image> ().color = c;


			if (Input.GetKeyDown (KeyCode.Escape)) {

				SetSceneLoad ();

			}
		}

		OuitImageObj.SetActive (false);

		isQuit = false;


	}


	public void UseItemSound(){

		// Also sets isSoundUseItem, which tells SetRoom not to add its move sound.
		LinkSoundScript.PlaySound (4, 1f);

		isSoundUseItem = true;

	}

	public void IdouSound(){

		// Each sound helper plays one SoundScript clip by index at a fixed volume: here clip 18 at
		// half volume.
		LinkSoundScript.PlaySound (18, 0.5f);

	}

	public void KakudaiSound(){

		LinkSoundScript.PlaySound (2, 0.8f);

	}

	public void KeyKachaSound(){

		LinkSoundScript.PlaySound (20, 1f);

	}

	public void OpenDoorSound(){

		LinkSoundScript.PlaySound (21, 1f);

	}


	public void MiniGameStartSound(){
		
		LinkSoundScript.PlaySound (0, 1f);
	}

}
