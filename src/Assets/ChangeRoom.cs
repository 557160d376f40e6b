/*
 * Keeps a 100-slot integer flag array in PlayerPrefs and turns those flags into the visible state
 * of numbered room objects and their UI overlays, reached through the GUI manager's RoomObj and
 * RoomUIObj arrays. Start loads the flags and the tap, hint and time counters, or resets or
 * debug-loads them, then RoomChange switches named children of rooms on or off for each flag equal
 * to 1. The check methods look at which children are active; on a matching state they write new
 * flag values through PlayerPrefsSetInt and reveal results, several through coroutines that hold
 * GuiManager.isMove false until their timed steps end. Each saved flag goes to a main key and a
 * backup key, and on load a zero main value falls back to the backup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChangeRoom : MonoBehaviour
{

	//Link
	public GuiManager LinkGuiManager;
	public TextController LinkTextController;
	/// <summary>
	/// Read in SetTenBin for ItemFlag slots 2 to 4; CoSetTenbin removes items 3 and 4 from it.
	/// </summary>
	public ItemBox LinkItemBox;
	/// <summary>
	/// Plays the effects placed by SetEffect and receives the EffNumFals call in CoCheckFood.
	/// </summary>
	public SoundScript LinkSoundScript;
	/// <summary>
	/// Its HintCount is loaded and saved in Start next to the GUI manager's tap and time counters.
	/// </summary>
	public HintScript LinkHintScript;

	/// <summary>
	/// Value SetChangeRoom writes into the chosen flag. RoomChange acts only on flags equal to 1,
	/// so with any other value the flag is saved but nothing on screen changes.
	/// </summary>
	public int RoomChangeNum = 1;

	/// <summary>
	/// Base flag index for CheckPenPen, used from ChangeZ0 to ChangeZ0 + 8. With 34 it clears flags
	/// 34, 36, 38 and 40, sets 42 and hides UI children "-35", "-37", "-39" and "-41". Flags 34 to
	/// 36 are also read by RoomChange, CheckHoshiYuki and CheckKasa.
	/// </summary>
	public int ChangeZ0 = 34;
	public int Z0Item0 = 5;
	public int Z0Item1 = 6;
	public int Z0Item2 = 7;
	public int Z0Item3 = 8;
	/// <summary>
	/// Room CheckPenPen inspects for children "Z0" to "ZZZZ3" and whose UI markers it hides on
	/// success.
	/// </summary>
	public int Z0Current = 21;
	/// <summary>
	/// Room where CheckPenPen shows child "E" on success.
	/// </summary>
	public int Z0Back = 3;

	/// <summary>
	/// Base flag index for CheckCookie, used from ChangeX0 to ChangeX0 + 8. With 47 it clears flags
	/// 47, 49, 51 and 53, sets 55 and hides UI children "-48", "-50", "-52" and "-54".
	/// </summary>
	public int ChangeX0 = 47;
	public int X0Item0 = 9;
	public int X0Item1 = 10;
	public int X0Item2 = 11;
	public int X0Item3 = 12;
	/// <summary>
	/// Room CheckCookie inspects for children "X0" to "XXXX3".
	/// </summary>
	public int X0Current = 22;
	/// <summary>
	/// Room where CheckCookie shows child "F" on success.
	/// </summary>
	public int X0Back = 3;

	/// <summary>
	/// Progress flags, 100 slots created in Start. Slot i is saved as "NazoFlag"+i and
	/// "NazoFlagBak"+i. Most slots hold 0 or 1, the coroutines set some to 2, and CheckKasa reads
	/// slots 34 to 36 as values from 0 to 2.
	/// </summary>
	public int[] NazoFlag;

	/// <summary>
	/// Point that SetEffect pulls effect positions toward.
	/// </summary>
	public GameObject CanvasCameraObj;


	// Use this for initialization
	void Start ()
	{
		// A fresh array on every start, so each slot is 0 until a branch below fills it; anything
		// assigned in the Inspector is replaced here.
		NazoFlag = new int[100];
		// ResetData picks the mode: 1 clears stored progress, -1 loads the "Debug" keys, and any
		// other value (default 0) loads normal progress.
		int ResetData = PlayerPrefs.GetInt ("ResetData", 0);

		// Reset path: zeroes the main and backup key of every flag and counter. NazoFlag stays all
		// zero from the allocation, but the tap, hint and time counters keep the values their own
		// components already hold, and the labels below show those values.
		if (ResetData == 1) {
			for (int i = 0; i < NazoFlag.Length; i++) {
				PlayerPrefs.SetInt ("NazoFlag" + i, 0);
				PlayerPrefs.SetInt ("NazoFlagBak" + i, 0);
			}
			PlayerPrefs.SetInt ("HintCount", 0);
			PlayerPrefs.SetInt ("HintCountBak", 0);
			PlayerPrefs.SetInt ("TapCount", 0);
			PlayerPrefs.SetInt ("TapCountBak", 0);
			PlayerPrefs.SetFloat ("TimeCount", 0);
			PlayerPrefs.SetFloat ("TimeCountBak", 0);
		} else if (ResetData == -1) {
			// Debug path: each flag is copied from its "DebugNazoFlag" key into both normal keys,
			// so the next ordinary start loads the same state.
			for (int i = 0; i < NazoFlag.Length; i++) {
				NazoFlag [i] = PlayerPrefs.GetInt ("DebugNazoFlag" + i, 0);
				PlayerPrefs.SetInt ("NazoFlag" + i, NazoFlag [i]);
				PlayerPrefs.SetInt ("NazoFlagBak" + i, NazoFlag [i]);
			}
			// For each counter the debug value is used unless it is 0, in which case the matching
			// Debug...Bak key is read; for example DebugTapCount 0 and DebugTapCountBak 12 gives
			// 12.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt ("DebugTapCount", 0);
			if (LinkGuiManager.TapCount == 0) {
				LinkGuiManager.TapCount = PlayerPrefs.GetInt ("DebugTapCountBak", 0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt ("DebugHintCount", 0);
			if (LinkHintScript.HintCount == 0) {
				LinkHintScript.HintCount = PlayerPrefs.GetInt ("DebugHintCountBak", 0);
			}
			// The float timer follows the same rule; only an exact 0 falls back to the backup key.
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("DebugTimeCount", 0);
			if (LinkGuiManager.TimeCount == 0) {
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("DebugTimeCountBak", 0);
			}
			// The chosen counters go into both normal keys, as the flags did above.
			PlayerPrefs.SetInt ("HintCount", LinkHintScript.HintCount);
			PlayerPrefs.SetInt ("HintCountBak", LinkHintScript.HintCount);
			PlayerPrefs.SetInt ("TapCount", LinkGuiManager.TapCount);
			PlayerPrefs.SetInt ("TapCountBak", LinkGuiManager.TapCount);
			PlayerPrefs.SetFloat ("TimeCount", LinkGuiManager.TimeCount);
			PlayerPrefs.SetFloat ("TimeCountBak", LinkGuiManager.TimeCount);
		} else {
			// Normal path: a main key of 0 falls back to its backup key, so NazoFlag5 = 0 and
			// NazoFlagBak5 = 1 loads 1. A main value that really is 0 is therefore replaced by any
			// nonzero backup.
			for (int i = 0; i < NazoFlag.Length; i++) {
				NazoFlag [i] = PlayerPrefs.GetInt ("NazoFlag" + i, 0);
				if (NazoFlag [i] == 0) {
					NazoFlag [i] = PlayerPrefs.GetInt ("NazoFlagBak" + i, 0);
				}
			}
			// The counters use the same zero-means-fallback rule as the flags.
			LinkGuiManager.TapCount = PlayerPrefs.GetInt ("TapCount", 0);
			if (LinkGuiManager.TapCount == 0) {
				LinkGuiManager.TapCount = PlayerPrefs.GetInt ("TapCountBak", 0);
			}
			LinkHintScript.HintCount = PlayerPrefs.GetInt ("HintCount", 0);
			if (LinkHintScript.HintCount == 0) {
				LinkHintScript.HintCount = PlayerPrefs.GetInt ("HintCountBak", 0);
			}
			LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("TimeCount", 0);
			if (LinkGuiManager.TimeCount == 0) {
				LinkGuiManager.TimeCount = PlayerPrefs.GetFloat ("TimeCountBak", 0);
			}
		}

		// The labels are refreshed after whichever branch ran, so they show the loaded or kept
		// counter values.
		LinkHintScript.HintText.text = "Hint : " + LinkHintScript.HintCount.ToString ();
		LinkGuiManager.TapText.text = "Tap : " + LinkGuiManager.TapCount.ToString ();
		LinkGuiManager.SetTimeText (LinkGuiManager.TimeCount);


		// Applies the loaded flags to the rooms before the GUI manager's start calls, so those
		// calls run against rooms that already match the saved progress.
		RoomChange ();

		LinkGuiManager.SetStartRoom ();
		LinkGuiManager.StartOpenPuzzle ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Sets flag f to RoomChangeNum, saves it under both keys and applies all flags again. f must
	/// lie between 0 and 99, or the array index throws before anything is saved. Running RoomChange
	/// again repeats the same SetActive calls for every flag equal to 1, so the objects those flags
	/// control go back to their flag state.
	/// </summary>
	public void SetChangeRoom (int f)
	{
		NazoFlag [f] = RoomChangeNum;
		PlayerPrefs.SetInt ("NazoFlag" + f, NazoFlag [f]);
		PlayerPrefs.SetInt ("NazoFlagBak" + f, NazoFlag [f]);
		RoomChange ();
	}

	/// <summary>
	/// Walks the flags in ascending order and, for each one equal to exactly 1, switches the named
	/// children of the listed rooms. A flag holding 0, 2 or anything else is skipped, so nothing
	/// here turns an object back when a flag is cleared. Later blocks run after earlier ones and
	/// can undo them. Every child name must exist, because Transform.Find returns null for a
	/// missing name and the gameObject access after it then throws.
	/// </summary>
	private void RoomChange ()
	{
		// Flag 1 shows "B" in rooms 20, 3 and 23 and moves room 3's UI from child "20" to child
		// "4".
		if (NazoFlag [1] == 1) {
			LinkGuiManager.RoomObj [20].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [3].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [23].transform.Find ("B").gameObject.SetActive (true);

			LinkGuiManager.RoomUIObj [20].transform.Find ("4").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [3].transform.Find ("4").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [3].transform.Find ("20").gameObject.SetActive (false);
		}
		// Most flags come in pairs: the first shows a UI marker, such as "-3" in room 18, and the
		// second hides it again while adding its own scene children. With flags 2 and 3 both set,
		// the marker therefore ends up hidden.
		if (NazoFlag [2] == 1) {
			LinkGuiManager.RoomObj [18].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [18].transform.Find ("-3").gameObject.SetActive (true);

		}
		if (NazoFlag [3] == 1) {
			LinkGuiManager.RoomObj [18].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [18].transform.Find ("-3").gameObject.SetActive (false);
		}
		if (NazoFlag [4] == 1) {
			LinkGuiManager.RoomObj [16].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [16].transform.Find ("-5").gameObject.SetActive (true);
		}
		if (NazoFlag [5] == 1) {
			LinkGuiManager.RoomObj [16].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [16].transform.Find ("-5").gameObject.SetActive (false);
		}
		if (NazoFlag [6] == 1) {
			LinkGuiManager.RoomObj [17].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("F").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [17].transform.Find ("-7").gameObject.SetActive (true);
		}
		if (NazoFlag [7] == 1) {
			LinkGuiManager.RoomObj [17].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("G").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [17].transform.Find ("-7").gameObject.SetActive (false);
		}
		if (NazoFlag [8] == 1) {
			LinkGuiManager.RoomObj [14].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("H").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [14].transform.Find ("-9").gameObject.SetActive (true);
		}
		if (NazoFlag [9] == 1) {
			LinkGuiManager.RoomObj [14].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [2].transform.Find ("I").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [14].transform.Find ("-9").gameObject.SetActive (false);
		}


		// Flags 10 to 13 each show one child in rooms 22 and 0 and then call CheckPresent. Only a
		// call made once all four are 1 changes anything, and in a full pass that happens in the
		// flag 13 block, after the separate children are shown.
		if (NazoFlag [10] == 1) {
			LinkGuiManager.RoomObj [22].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [0].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-10").gameObject.SetActive (false);
			CheckPresent ();
		}
		if (NazoFlag [11] == 1) {
			LinkGuiManager.RoomObj [22].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [0].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-11").gameObject.SetActive (false);
			CheckPresent ();
		}
		if (NazoFlag [12] == 1) {
			LinkGuiManager.RoomObj [22].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [0].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-12").gameObject.SetActive (false);
			CheckPresent ();
		}
		if (NazoFlag [13] == 1) {
			LinkGuiManager.RoomObj [22].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [0].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-13").gameObject.SetActive (false);
			CheckPresent ();
		}
		// Flag 14 hides room 22's "-14", which CheckPresent shows. This block runs after the flag
		// 10 to 13 blocks, so the marker stays hidden once flag 14 is set.
		if (NazoFlag [14] == 1) {
			LinkGuiManager.RoomObj [22].transform.Find ("G").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-14").gameObject.SetActive (false);
		}
		if (NazoFlag [15] == 1) {
			LinkGuiManager.RoomObj [5].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [5].transform.Find ("-16").gameObject.SetActive (true);
		}
		// Flag 16 replaces room 5's "A" and "B" with "C", overriding the "B" that flag 15 may have
		// shown just before.
		if (NazoFlag [16] == 1) {
			LinkGuiManager.RoomObj [5].transform.Find ("A").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [5].transform.Find ("6").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [5].transform.Find ("-16").gameObject.SetActive (false);
		}
		if (NazoFlag [17] == 1) {
			LinkGuiManager.RoomObj [13].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [13].transform.Find ("-17").gameObject.SetActive (false);
		}
		if (NazoFlag [18] == 1) {
			LinkGuiManager.RoomObj [13].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [13].transform.Find ("-18").gameObject.SetActive (false);
		}
		if (NazoFlag [19] == 1) {
			LinkGuiManager.RoomObj [15].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [1].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [15].transform.Find ("-20").gameObject.SetActive (true);
		}
		if (NazoFlag [20] == 1) {
			LinkGuiManager.RoomObj [15].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [1].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [15].transform.Find ("-20").gameObject.SetActive (false);
		}

		if (NazoFlag [21] == 1) {
			LinkGuiManager.RoomObj [25].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [7].transform.Find ("B").gameObject.SetActive (true);
		}
		if (NazoFlag [22] == 1) {
			LinkGuiManager.RoomObj [25].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [7].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [25].transform.Find ("-23").gameObject.SetActive (true);
		}
		if (NazoFlag [23] == 1) {
			LinkGuiManager.RoomObj [25].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [7].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [25].transform.Find ("-23").gameObject.SetActive (false);
		}
		if (NazoFlag [24] == 1) {
			LinkGuiManager.RoomObj [29].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [29].transform.Find ("-25").gameObject.SetActive (true);
		}
		if (NazoFlag [25] == 1) {
			LinkGuiManager.RoomObj [29].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [29].transform.Find ("-25").gameObject.SetActive (false);
		}
		if (NazoFlag [26] == 1) {
			LinkGuiManager.RoomObj [30].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [30].transform.Find ("-27").gameObject.SetActive (true);
		}
		if (NazoFlag [27] == 1) {
			LinkGuiManager.RoomObj [30].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [30].transform.Find ("-27").gameObject.SetActive (false);
		}
		if (NazoFlag [28] == 1) {
			LinkGuiManager.RoomObj [28].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [28].transform.Find ("-28").gameObject.SetActive (false);
		}
		if (NazoFlag [29] == 1) {
			LinkGuiManager.RoomObj [31].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("F").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [31].transform.Find ("-29").gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [31].transform.Find ("-30").gameObject.SetActive (true);
		}
		// Flags 29, 30 and 31 form a chain in rooms 31 and 8. Each later flag hides the child the
		// one before it showed ("B" to "C" to "D" in room 31, "F" to "G" to "H" in room 8), so the
		// highest set flag in the chain decides what is seen.
		if (NazoFlag [30] == 1) {
			LinkGuiManager.RoomObj [31].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [31].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [8].transform.Find ("G").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [31].transform.Find ("-30").gameObject.SetActive (false);
		}
		if (NazoFlag [31] == 1) {
			LinkGuiManager.RoomObj [31].transform.Find ("C").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [31].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [8].transform.Find ("H").gameObject.SetActive (true);
		}
		if (NazoFlag [32] == 1) {
			LinkGuiManager.RoomObj [31].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [8].transform.Find ("I").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [31].transform.Find ("-33").gameObject.SetActive (true);
		}
		if (NazoFlag [33] == 1) {
			LinkGuiManager.RoomObj [31].transform.Find ("F").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [31].transform.Find ("-33").gameObject.SetActive (false);
		}
		// Flags 34 and 35 each call CheckHoshiYuki, which acts only once both are 1. The flag 36
		// block then hides the "-36" marker that call shows.
		if (NazoFlag [34] == 1) {
			LinkGuiManager.RoomObj [32].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [9].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [32].transform.Find ("-34").gameObject.SetActive (false);
			CheckHoshiYuki ();

		}
		if (NazoFlag [35] == 1) {
			LinkGuiManager.RoomObj [32].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [9].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [32].transform.Find ("-35").gameObject.SetActive (false);
			CheckHoshiYuki ();
		}
		if (NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [32].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [9].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [32].transform.Find ("-36").gameObject.SetActive (false);
		}
		if (NazoFlag [37] == 1) {
			LinkGuiManager.RoomObj [33].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [33].transform.Find ("-37").gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows child "D" in rooms 9 and 32 and room 32's UI "-36" only when flags 34 and 35 are both
	/// exactly 1. Otherwise it does nothing, and it never hides anything.
	/// </summary>
	public void CheckHoshiYuki ()
	{
		if (NazoFlag [34] == 1 && NazoFlag [35] == 1) {
			LinkGuiManager.RoomObj [9].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [32].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [32].transform.Find ("-36").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// When flags 10 to 13 are all 1, hides the four separate children "B" to "E" in rooms 0 and
	/// 22, shows child "F" in each and reveals room 22's "-14" marker. If any of the four is not 1,
	/// nothing changes.
	/// </summary>
	public void CheckPresent ()
	{
		if (NazoFlag [10] == 1 && NazoFlag [11] == 1 && NazoFlag [12] == 1 && NazoFlag [13] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("C").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("D").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (true);

			LinkGuiManager.RoomObj [22].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [22].transform.Find ("C").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [22].transform.Find ("D").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [22].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [22].transform.Find ("F").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [22].transform.Find ("-14").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// First hides room 3's "C" and room 4's "A" and "B". With a equal to 1 it then shows room 3's
	/// "C", room 4's "B" and room 4's UI child "20". For any other a all three stay hidden and room
	/// 4's UI child "20" is left as it was.
	/// </summary>
	public void InuChange (int a)
	{
		LinkGuiManager.RoomObj [3].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [4].transform.Find ("A").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [4].transform.Find ("B").gameObject.SetActive (false);
		if (a == 1) {
			LinkGuiManager.RoomObj [3].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [4].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [4].transform.Find ("20").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Hides all 27 numbered children of room 0, then shows exactly one of them, chosen from flags
	/// 34, 35 and 36, each read as 0, 1 or 2. The chosen name equals 9 × flag34 + 3 × flag35 +
	/// flag36; for example flags 1, 2 and 0 give 9 + 6 + 0 = 15, so child "15" is shown.
	/// </summary>
	public void CheckKasa ()
	{
		LinkGuiManager.RoomObj [0].transform.Find ("0").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("1").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("2").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("3").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("4").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("5").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("6").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("7").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("8").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("9").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("10").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("11").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("12").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("13").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("14").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("15").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("16").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("17").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("18").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("19").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("20").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("21").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("22").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("23").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("24").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("25").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("26").gameObject.SetActive (false);

		// The chain covers every combination of 0 to 2. If any of the three flags holds another
		// value, no branch matches and room 0 is left with no numbered child showing.
		if (NazoFlag [34] == 0 && NazoFlag [35] == 0 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("0").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 0 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("1").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 0 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("2").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 1 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("3").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 1 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("4").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 1 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("5").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 2 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("6").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 2 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("7").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 0 && NazoFlag [35] == 2 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("8").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 0 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("9").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 0 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("10").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 0 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("11").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 1 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("12").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 1 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("13").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 1 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("14").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 2 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("15").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 2 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("16").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 1 && NazoFlag [35] == 2 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("17").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 0 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("18").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 0 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("19").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 0 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("20").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 1 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("21").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 1 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("22").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 1 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("23").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 2 && NazoFlag [36] == 0) {
			LinkGuiManager.RoomObj [0].transform.Find ("24").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 2 && NazoFlag [36] == 1) {
			LinkGuiManager.RoomObj [0].transform.Find ("25").gameObject.SetActive (true);
		} else if (NazoFlag [34] == 2 && NazoFlag [35] == 2 && NazoFlag [36] == 2) {
			LinkGuiManager.RoomObj [0].transform.Find ("26").gameObject.SetActive (true);
		} 




	}

	/// <summary>
	/// Runs its effect only once, returning at once when flag 61 is already 1. Otherwise, when room
	/// 2's children "J", "K", "L" and "M" are all active, it sets and saves flag 61 and shows room
	/// 2's "O" and its UI child "14". CheckDoll is the shown method that turns "J" on.
	/// </summary>
	public void CheckColorItem ()
	{
		if (NazoFlag [61] == 1) {
			return;
		}

		// activeSelf ignores the parents, so a child counts as active even while its room object
		// is hidden.
		if (LinkGuiManager.RoomObj [2].transform.Find ("J").gameObject.activeSelf && LinkGuiManager.RoomObj [2].transform.Find ("K").gameObject.activeSelf && LinkGuiManager.RoomObj [2].transform.Find ("L").gameObject.activeSelf && LinkGuiManager.RoomObj [2].transform.Find ("M").gameObject.activeSelf) {
			NazoFlag [61] = 1; 
			PlayerPrefsSetInt (61, 1);
			LinkGuiManager.RoomObj [2].transform.Find ("O").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [2].transform.Find ("14").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// This check also resets: with room 15's "C" to "G" all active it shows UI "-53" and saves
	/// flag 52 as 1, and otherwise it hides the marker and saves 0. Each call therefore writes flag
	/// 52 one way or the other, and CheckDoll also sets it to 0 on its own success.
	/// </summary>
	public void CheckHikidashi ()
	{
		if (LinkGuiManager.RoomObj [15].transform.Find ("C").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [15].transform.Find ("D").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [15].transform.Find ("E").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [15].transform.Find ("F").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [15].transform.Find ("G").gameObject.activeSelf) {
			LinkGuiManager.RoomUIObj [15].transform.Find ("-53").gameObject.SetActive (true);

			NazoFlag [52] = 1;
			PlayerPrefsSetInt (52, 1);
		} else {
			LinkGuiManager.RoomUIObj [15].transform.Find ("-53").gameObject.SetActive (false);

			NazoFlag [52] = 0;
			PlayerPrefsSetInt (52, 0);
		}
	}

	/// <summary>
	/// Checks the X-named pieces in room X0Current; each child name is a letter repeated one to
	/// four times plus a digit, from "X0" to "XXXX3". When all four are active it hides the four
	/// piece markers, shows "B" there and "F" in room X0Back, shows UI "-64" in room 22, clears the
	/// four piece flags and sets the final one. With the defaults 47, 22 and 3, flags 47, 49, 51
	/// and 53 become 0 and flag 55 becomes 1.
	/// </summary>
	public void CheckCookie ()
	{
		// Even offsets from the base are flags to clear or set; odd offsets only build the UI
		// marker names, so f2 = 48 gives "-48".
		int f1 = ChangeX0;
		int f2 = ChangeX0 + 1;
		string f2t = "-" + f2;
		int f3 = ChangeX0 + 2;
		int f4 = ChangeX0 + 3;
		string f4t = "-" + f4;
		int f5 = ChangeX0 + 4;
		int f6 = ChangeX0 + 5;
		string f6t = "-" + f6;
		int f7 = ChangeX0 + 6;
		int f8 = ChangeX0 + 7;
		string f8t = "-" + f8;
		int f9 = ChangeX0 + 8;
		int rn = X0Current;
		int rb = X0Back;
		string rnt = "X";
		string rnt2 = "XX";
		string rnt3 = "XXX";
		string rnt4 = "XXXX";
		string t = "0";
		string t2 = "1";
		string t3 = "2";
		string t4 = "3";

		if (LinkGuiManager.RoomObj [rn].transform.Find (rnt + t).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt2 + t2).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt3 + t3).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt4 + t4).gameObject.activeSelf) {
			LinkGuiManager.RoomUIObj [rn].transform.Find (f2t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f4t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f6t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f8t).gameObject.SetActive (false);

			LinkGuiManager.RoomObj [rn].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [rb].transform.Find ("F").gameObject.SetActive (true);
			// The UI room is given directly as 22, so changing X0Current does not move this
			// marker.
			LinkGuiManager.RoomUIObj [22].transform.Find ("-64").gameObject.SetActive (true);

			NazoFlag [f1] = 0;
			PlayerPrefsSetInt (f1, 0);
			NazoFlag [f3] = 0;
			PlayerPrefsSetInt (f3, 0);
			NazoFlag [f5] = 0;
			PlayerPrefsSetInt (f5, 0);
			NazoFlag [f7] = 0;
			PlayerPrefsSetInt (f7, 0);
			NazoFlag [f9] = 1;
			PlayerPrefsSetInt (f9, 1);
		}
	}


	/// <summary>
	/// Follows the same steps as CheckCookie but with the Z fields: children "Z0" to "ZZZZ3" in
	/// room Z0Current, "B" shown there and "E" in room Z0Back, and UI "-57" in room 21, which is
	/// given directly. The defaults 34, 21 and 3 clear flags 34, 36, 38 and 40 and set 42. Flags 34
	/// and 36 are the slots RoomChange and CheckKasa read, so a success changes what those show the
	/// next time they run.
	/// </summary>
	public void CheckPenPen ()
	{
		int f1 = ChangeZ0;
		int f2 = ChangeZ0 + 1;
		string f2t = "-" + f2;
		int f3 = ChangeZ0 + 2;
		int f4 = ChangeZ0 + 3;
		string f4t = "-" + f4;
		int f5 = ChangeZ0 + 4;
		int f6 = ChangeZ0 + 5;
		string f6t = "-" + f6;
		int f7 = ChangeZ0 + 6;
		int f8 = ChangeZ0 + 7;
		string f8t = "-" + f8;
		int f9 = ChangeZ0 + 8;
		int rn = Z0Current;
		int rb = Z0Back;
		string rnt = "Z";
		string rnt2 = "ZZ";
		string rnt3 = "ZZZ";
		string rnt4 = "ZZZZ";
		string t = "0";
		string t2 = "1";
		string t3 = "2";
		string t4 = "3";

		if (LinkGuiManager.RoomObj [rn].transform.Find (rnt + t).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt2 + t2).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt3 + t3).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt4 + t4).gameObject.activeSelf) {
			LinkGuiManager.RoomUIObj [rn].transform.Find (f2t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f4t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f6t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f8t).gameObject.SetActive (false);
			LinkGuiManager.RoomObj [rn].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [rb].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [21].transform.Find ("-57").gameObject.SetActive (true);

			NazoFlag [f1] = 0;
			PlayerPrefsSetInt (f1, 0);
			NazoFlag [f3] = 0;
			PlayerPrefsSetInt (f3, 0);
			NazoFlag [f5] = 0;
			PlayerPrefsSetInt (f5, 0);
			NazoFlag [f7] = 0;
			PlayerPrefsSetInt (f7, 0);
			NazoFlag [f9] = 1;
			PlayerPrefsSetInt (f9, 1);
		}
	}

	/// <summary>
	/// Uses the same pattern with fixed indexes for room 16, plus the condition that flag 44 is 1.
	/// The digits go in a different order: "Z3", "ZZ2", "ZZZ0", "ZZZZ1". On success it hides UI
	/// "-66", "-68", "-70" and "-72", shows "E" in room 16, "D" in room 3 and UI "-74", clears
	/// flags 65, 67, 69 and 71 and sets 73.
	/// </summary>
	public void CheckFood ()
	{
		int f1 = 65;
		string f1t = "-66";
		int f3 = 67;
		string f3t = "-68";
		int f5 = 69;
		string f5t = "-70";
		int f7 = 71;
		string f7t = "-72";
		int f9 = 73;
		int rn = 16;
		int rb = 3;
		string rnt = "Z";
		string rnt2 = "ZZ";
		string rnt3 = "ZZZ";
		string rnt4 = "ZZZZ";
		string t = "3";
		string t2 = "2";
		string t3 = "0";
		string t4 = "1";

		if (LinkGuiManager.RoomObj [rn].transform.Find (rnt + t).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt2 + t2).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt3 + t3).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt4 + t4).gameObject.activeSelf
			&& NazoFlag [44] == 1) {
			LinkGuiManager.RoomUIObj [rn].transform.Find (f1t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f3t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f5t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f7t).gameObject.SetActive (false);
			LinkGuiManager.RoomObj [rn].transform.Find ("E").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [rb].transform.Find ("D").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [rn].transform.Find ("-74").gameObject.SetActive (true);

			NazoFlag [f1] = 0;
			PlayerPrefsSetInt (f1, 0);
			NazoFlag [f3] = 0;
			PlayerPrefsSetInt (f3, 0);
			NazoFlag [f5] = 0;
			PlayerPrefsSetInt (f5, 0);
			NazoFlag [f7] = 0;
			PlayerPrefsSetInt (f7, 0);
			NazoFlag [f9] = 1;
			PlayerPrefsSetInt (f9, 1);
		}
	}

	/// <summary>
	/// Uses the same pattern with fixed indexes for room 23 and children "Z0" to "ZZZZ3". On
	/// success it hides UI "-51", "-53", "-55" and "-57", shows "B" in room 23, "J" in room 2 (one
	/// of the four children CheckColorItem waits for) and UI "-59", clears flags 50, 52, 54 and 56
	/// and sets 58.
	/// </summary>
	public void CheckDoll ()
	{
		int f1 = 50;
		string f1t = "-51";
		int f3 = 52;
		string f3t = "-53";
		int f5 = 54;
		string f5t = "-55";
		int f7 = 56;
		string f7t = "-57";
		int f9 = 58;
		int rn = 23;
		int rb = 2;
		string rnt = "Z";
		string rnt2 = "ZZ";
		string rnt3 = "ZZZ";
		string rnt4 = "ZZZZ";
		string t = "0";
		string t2 = "1";
		string t3 = "2";
		string t4 = "3";

		if (LinkGuiManager.RoomObj [rn].transform.Find (rnt + t).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt2 + t2).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt3 + t3).gameObject.activeSelf
			&& LinkGuiManager.RoomObj [rn].transform.Find (rnt4 + t4).gameObject.activeSelf) {
			LinkGuiManager.RoomUIObj [rn].transform.Find (f1t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f3t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f5t).gameObject.SetActive (false);
			LinkGuiManager.RoomUIObj [rn].transform.Find (f7t).gameObject.SetActive (false);
			LinkGuiManager.RoomObj [rn].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [rb].transform.Find ("J").gameObject.SetActive (true);
			LinkGuiManager.RoomUIObj [rn].transform.Find ("-59").gameObject.SetActive (true);

			NazoFlag [f1] = 0;
			PlayerPrefsSetInt (f1, 0);
			NazoFlag [f3] = 0;
			PlayerPrefsSetInt (f3, 0);
			NazoFlag [f5] = 0;
			PlayerPrefsSetInt (f5, 0);
			NazoFlag [f7] = 0;
			PlayerPrefsSetInt (f7, 0);
			NazoFlag [f9] = 1;
			PlayerPrefsSetInt (f9, 1);
		}
	}

	/// <summary>
	/// Moves room 3's "Pos" from its own y to the y of "Pos2" over one second, keeping x and z. The
	/// blend factor is 1.2·t², so after 0.5 s the object is 0.3 of the way. Mathf.Lerp clamps the
	/// factor at 1, so it arrives at about 0.91 s and stays there until the loop ends at t ≥ 1.
	/// After a 0.2 s pause it swaps to "Pos2" and "ZZCoin2", shows UI "-25" and saves flag 24 as 2,
	/// which RoomChange's test for 1 skips.
	/// </summary>
	IEnumerator CoCoinOtoshi ()
	{
		// isMove stays false from here to the last line, covering both the drop and the pause.
		LinkGuiManager.isMove = false;
		GameObject go = LinkGuiManager.RoomObj [3].transform.Find ("Pos").gameObject;
		Vector3 pos2 = LinkGuiManager.RoomObj [3].transform.Find ("Pos2").gameObject.transform.position; 
		Vector3 pos1 = go.transform.position; 
		float t = 0.0f;
		float timespec = 0.0f;
		// The exit test comes after the position update, so the final frame sets the end height
		// before the loop breaks.
		for (;;) {
			t += Time.deltaTime;
			timespec = Mathf.Pow (t, 2) * 1.2f;
			Vector3 p2 = go.transform.position;
			p2.y = Mathf.Lerp (pos1.y, pos2.y, timespec);
			go.transform.position = p2;
			if (t >= 1.0f) {
				break;
			}
			yield return 0;
		}

		yield return new WaitForSeconds (0.2f);

		LinkGuiManager.RoomObj [3].transform.Find ("Pos").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [3].transform.Find ("ZZCoin").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [3].transform.Find ("Pos2").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [3].transform.Find ("ZZCoin2").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [3].transform.Find ("-25").gameObject.SetActive (true);

		NazoFlag [24] = 2;
		PlayerPrefsSetInt (24, 2);

		LinkGuiManager.isMove = true;
	}

	private void MahouBinBlack ()
	{
		StartCoroutine (CoMahouBinBlack ());
	}

	/// <summary>
	/// A timed reveal in room 13 lasting 2 s. "D" shows; 0.5 s later "F" shows; after another 0.5 s
	/// "D" and "C" hide, "G" and "E" appear and UI "-88" gives way to "-89"; after 1 s more, "F"
	/// hides. Flag 88 is saved as 2 only at the end, after the scene changes, and then isMove is
	/// restored.
	/// </summary>
	IEnumerator CoMahouBinBlack ()
	{
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj [13].transform.Find ("D").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		LinkGuiManager.RoomObj [13].transform.Find ("F").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [13].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [13].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [13].transform.Find ("G").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [13].transform.Find ("E").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [13].transform.Find ("-88").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [13].transform.Find ("-89").gameObject.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		LinkGuiManager.RoomObj [13].transform.Find ("F").gameObject.SetActive (false);

		NazoFlag [88] = 2;
		PlayerPrefsSetInt (88, 2);

		LinkGuiManager.isMove = true;
	}

	//BerryRoom
	//Takara
	private void CheckBerroomTakaraOku ()
	{
		// Starts the two-step reveal only when both "C" and "D" of room 56 are active; if either
		// is missing it does nothing.
		if (LinkGuiManager.RoomObj [56].transform.Find ("C").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [56].transform.Find ("D").gameObject.activeSelf) {
			StartCoroutine (CoCheckBerroomTakaraOku ());
		}
	}

	/// <summary>
	/// After 0.5 s it replaces "C" and "D" with "E" and "F"; after another 0.5 s it replaces those
	/// with "G" and shows room 56's UI child "61". Flags 77 and 78 are then cleared, 79 is set, and
	/// movement is given back.
	/// </summary>
	IEnumerator CoCheckBerroomTakaraOku ()
	{
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [56].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("E").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [56].transform.Find ("F").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [56].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [56].transform.Find ("G").gameObject.SetActive (true);

		LinkGuiManager.RoomUIObj [56].transform.Find ("61").gameObject.SetActive (true);


		NazoFlag [77] = 0;
		PlayerPrefsSetInt (77, 0);
		NazoFlag [78] = 0;
		PlayerPrefsSetInt (78, 0);
		NazoFlag [79] = 1;
		PlayerPrefsSetInt (79, 1);

		LinkGuiManager.isMove = true;
	}

	private void MahouBinAttackGet ()
	{
		StartCoroutine (CoMahouBinAttackGet ());
	}

	/// <summary>
	/// Runs a room 55 sequence timed like CoMahouBinBlack: "E" and then "D" show, then "B" and "C"
	/// appear in rooms 55, 24 and 21 and "G" and "H" in room 26, while UI "-74" gives way to "-75".
	/// After 1 s "D" hides, flag 74 is saved as 2 and isMove returns to true.
	/// </summary>
	IEnumerator CoMahouBinAttackGet ()
	{
		LinkGuiManager.isMove = false;
		LinkGuiManager.RoomObj [55].transform.Find ("E").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		LinkGuiManager.RoomObj [55].transform.Find ("D").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [55].transform.Find ("E").gameObject.SetActive (false);

		LinkGuiManager.RoomObj [55].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [55].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("G").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("H").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [24].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [24].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [21].transform.Find ("B").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [21].transform.Find ("C").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [55].transform.Find ("-74").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [55].transform.Find ("-75").gameObject.SetActive (true);

		yield return new WaitForSeconds (1.0f);
		LinkGuiManager.RoomObj [55].transform.Find ("D").gameObject.SetActive (false);



		NazoFlag [74] = 2;
		PlayerPrefsSetInt (74, 2);

		LinkGuiManager.isMove = true;
	}

	//Takara
	private void CheckBerroomTakara ()
	{
		// Follows the same trigger pattern as CheckBerroomTakaraOku, but for children "B" and "C"
		// of room 26.
		if (LinkGuiManager.RoomObj [26].transform.Find ("B").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [26].transform.Find ("C").gameObject.activeSelf) {
			StartCoroutine (CoCheckBerroomTakara ());
		}
	}

	/// <summary>
	/// Two 0.5 s steps: "B" and "C" become "D" and "E", which then become "F", and room 26's UI
	/// "59" is shown. Flags 70 and 71 are cleared and 72 is set, the same clear-two-then-set-one
	/// pattern as CoCheckBerroomTakaraOku.
	/// </summary>
	IEnumerator CoCheckBerroomTakara ()
	{
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [26].transform.Find ("B").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("D").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [26].transform.Find ("E").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [26].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [26].transform.Find ("F").gameObject.SetActive (true);

		LinkGuiManager.RoomUIObj [26].transform.Find ("59").gameObject.SetActive (true);

		NazoFlag [70] = 0;
		PlayerPrefsSetInt (70, 0);
		NazoFlag [71] = 0;
		PlayerPrefsSetInt (71, 0);
		NazoFlag [72] = 1;
		PlayerPrefsSetInt (72, 1);

		LinkGuiManager.isMove = true;
	}

	private void ChechHouseki ()
	{
		// When room 50's "C" to "F" are all active, it shows "B" there, swaps room 31's "A" for
		// "C", shows "E" in room 29 and saves flag 57 as 1. Room 31's UI "-8" appears only while
		// flag 8 is still 0.
		if (LinkGuiManager.RoomObj [50].transform.Find ("C").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [50].transform.Find ("D").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [50].transform.Find ("E").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [50].transform.Find ("F").gameObject.activeSelf) {
			LinkGuiManager.RoomObj [50].transform.Find ("B").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [31].transform.Find ("A").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [31].transform.Find ("C").gameObject.SetActive (true);
			LinkGuiManager.RoomObj [29].transform.Find ("E").gameObject.SetActive (true);
			if (NazoFlag [8] == 0) {
				LinkGuiManager.RoomUIObj [31].transform.Find ("-8").gameObject.SetActive (true);
			}

			NazoFlag [57] = 1;
			PlayerPrefsSetInt (57, 1);
		}
	}

	/// <summary>
	/// Clears room 35 in timed steps. After 0.5 s an effect is requested at effect point "35".
	/// After another 0.5 s the listed children of room 35 and room 52's "C" hide, flags 45, 47, 49,
	/// 51 and 53 are cleared, 54 is set and the four UI markers hide. Child "I" then shows for 1.5
	/// s, a second effect is requested, and 0.2 s later "I" gives way to "J" and UI "-55".
	/// </summary>
	IEnumerator CoCheckFood ()
	{
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (0.5f);
		SetEff (LinkGuiManager.EffPosObj.transform.Find ("35").gameObject, 3);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [35].transform.Find ("D").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("G (1)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("B (2)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("C (3)").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [52].transform.Find ("C").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("H").gameObject.SetActive (false);
		LinkSoundScript.EffNumFals (5);

		NazoFlag [45] = 0;
		NazoFlag [47] = 0;
		NazoFlag [49] = 0;
		NazoFlag [51] = 0;
		NazoFlag [53] = 0;
		NazoFlag [54] = 1;
		PlayerPrefsSetInt (45, 0);
		PlayerPrefsSetInt (47, 0);
		PlayerPrefsSetInt (49, 0);
		PlayerPrefsSetInt (51, 0);
		PlayerPrefsSetInt (53, 0);
		PlayerPrefsSetInt (54, 1);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-46").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-48").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-50").gameObject.SetActive (false);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-52").gameObject.SetActive (false);

		LinkGuiManager.RoomObj [35].transform.Find ("I").gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		SetEff (LinkGuiManager.EffPosObj.transform.Find ("35").gameObject, 4);
		yield return new WaitForSeconds (0.2f);
		LinkGuiManager.RoomObj [35].transform.Find ("I").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [35].transform.Find ("J").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [35].transform.Find ("-55").gameObject.SetActive (true);

		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// The single write path the checks use: it stores a in slot f and saves it under "NazoFlag"+f
	/// and "NazoFlagBak"+f, the keys Start reads. It does not call RoomChange, so the scene changes
	/// only where the caller switches objects itself or when RoomChange next runs. An f outside 0
	/// to 99 throws IndexOutOfRangeException before anything is saved.
	/// </summary>
	public void PlayerPrefsSetInt (int f, int a)
	{
		NazoFlag [f] = a;
		PlayerPrefs.SetInt ("NazoFlag" + f, NazoFlag [f]);
		PlayerPrefs.SetInt ("NazoFlagBak" + f, NazoFlag [f]);
	}


	//Ten1

	public void SetTenBin (GameObject go)
	{
		// go's name picks the side, "L" or "R"; any other name skips both blocks and runs only the
		// final check. Room 39 holds the left side in "B", "C" and "D" and the right side in "E",
		// "F" and "G". Room 5 mirrors them as "E" to "G" and "H" to "J", and room 0 as "F" to "H"
		// and "I" to "K".
		if (go.name == "L") {
			// A side that already holds something is only emptied: isSet records this before the
			// clear, and then no new item is placed, so tapping a full side takes its item off.
			bool isSet = false;
			if (LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.activeSelf
				|| LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.activeSelf
				|| LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.activeSelf) {
				isSet = true;
			}
			LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (false);

			// An empty side gets the first item whose ItemFlag slot is 1, tried in the order 2, 3,
			// 4, and that same item is removed from the other side, so one item never shows on
			// both sides. For example, with slots 3 and 4 set and slot 2 not set, the left side
			// gets item 3 ("B").
			if (!isSet) {
				if (LinkItemBox.ItemFlag [2] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (false);
				} else if (LinkItemBox.ItemFlag [3] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (false);
				} else if (LinkItemBox.ItemFlag [4] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);
				} 
			}
		}


		if (go.name == "R") {
			bool isSet = false;
			if (LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.activeSelf
				|| LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.activeSelf
				|| LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.activeSelf) {
				isSet = true;
			}

			LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);
			LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (false);

			// The right side uses the same order, so while ItemFlag slot 2 is 1, either side can
			// only receive item 2.
			if (!isSet) {
				if (LinkItemBox.ItemFlag [2] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("D").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("G").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("J").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("H").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("K").gameObject.SetActive (true);
				} else if (LinkItemBox.ItemFlag [3] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("E").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("H").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("I").gameObject.SetActive (true);
				} else if (LinkItemBox.ItemFlag [4] == 1) {
					LinkGuiManager.RoomObj [39].transform.Find ("C").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [5].transform.Find ("F").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (true);
					LinkGuiManager.RoomObj [0].transform.Find ("G").gameObject.SetActive (false);
					LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (true);
				} 
			}
		}

		// Success needs item 3 on the left ("B") and item 4 on the right ("F"). isMove is cleared
		// here, before the coroutine starts, and CoSetTenbin sets it back at its end.
		if (LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.activeSelf
			&& LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.activeSelf) {
			LinkGuiManager.isMove = false;
			SetEff (LinkGuiManager.EffPosObj.transform.Find ("39").gameObject, 1);
			StartCoroutine (CoSetTenbin ());
		}
	}

	/// <summary>
	/// After 0.5 s it hides items 3 and 4 in all three rooms and removes both from the item box. It
	/// waits 0.8 s, requests the second effect, and 0.2 s later shows the result children "H", "K"
	/// and "L" and room 39's UI "-16". Movement returns 0.5 s after that, 2 s after the first wait
	/// began.
	/// </summary>
	IEnumerator CoSetTenbin ()
	{
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.RoomObj [39].transform.Find ("B").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [39].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [5].transform.Find ("E").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [5].transform.Find ("I").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("F").gameObject.SetActive (false);
		LinkGuiManager.RoomObj [0].transform.Find ("J").gameObject.SetActive (false);

		LinkItemBox.DelItemBox (3);
		LinkItemBox.DelItemBox (4);
		yield return new WaitForSeconds (0.8f);

		SetEff (LinkGuiManager.EffPosObj.transform.Find ("39").gameObject, 2);
		yield return new WaitForSeconds (0.2f);
		LinkGuiManager.RoomObj [39].transform.Find ("H").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [5].transform.Find ("K").gameObject.SetActive (true);
		LinkGuiManager.RoomObj [0].transform.Find ("L").gameObject.SetActive (true);
		LinkGuiManager.RoomUIObj [39].transform.Find ("-16").gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// For each direct child of go named name, it moves that child's position toward
	/// CanvasCameraObj by shindo on each axis and plays effect Effnum there with 3.0 and scale.
	/// Mathf.Lerp clamps shindo to the range 0 to 1: 0 keeps the child's spot and 1 puts it on the
	/// camera; with x 0, camera x 4 and shindo 0.25 the result is x 1. Each matching child plays
	/// one effect, and with no match nothing plays.
	/// </summary>
	public void SetEffect (GameObject go, string name, int Effnum, float scale, float shindo)
	{
		foreach (Transform tf in go.transform) {
			if (tf.name == name) {
				Vector3 pos = tf.position;
				pos.x = Mathf.Lerp (pos.x, CanvasCameraObj.transform.position.x, shindo);
				pos.y = Mathf.Lerp (pos.y, CanvasCameraObj.transform.position.y, shindo);
				pos.z = Mathf.Lerp (pos.z, CanvasCameraObj.transform.position.z, shindo);
				LinkSoundScript.PlayEff (pos, Effnum, 3.0f, scale);
			}
		}
	}

	/// <summary>
	/// Parses the name of each direct child of go as an integer; a name that is not an integer
	/// makes int.Parse throw FormatException. When the loop ends, setnum holds the last child's
	/// value, or 0 if go has no children.
	/// </summary>
	public void SetEff (GameObject go, int set)
	{
		int setnum = 0;
		foreach (Transform tf in go.transform) {
			setnum = int.Parse (tf.name);
		}
	}

	/// <summary>
	/// Erases every PlayerPrefs key, including both sets of flag keys, the counters and ResetData.
	/// The next Start then takes the normal load path, finds no keys and loads all zeros. The
	/// in-memory flags and the scene are left as they are by this call.
	/// </summary>
	public void SetDellAll ()
	{
		PlayerPrefs.DeleteAll ();
	}
}
