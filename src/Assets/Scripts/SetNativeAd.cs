/*
 * Shows, swaps and removes a native ad through the AdfurikunSampleC component on the scene object
 * named AdfuriNative, looking it up by name on each call and doing nothing when it is absent.
 * SetNativeSet and SetPlayNativeAd run only on Android or iPhone. They start coroutines that
 * request a load when _readyNative is false, call SetSet, wait one second, then call SetPlay.
 * ColseNativeAd and QuitNativeAd have no platform check and call SetHide or Setdispose directly.
 */
using UnityEngine;
using System.Collections;

public class SetNativeAd : MonoBehaviour
{
	public GuiManager LinkGuiManager;
	public ChangeRoom LinkChangeRoom;
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void SetNativeSet ()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			StartCoroutine (CoPlayNativeAd ());
		}
	}

	IEnumerator CoPlayNativeAd ()
	{
		yield return new WaitForSeconds (1.0f);
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		// Polls once per frame until LinkGuiManager.isMove is true; the object found above is the
		// one used afterwards, even if the scene changed during the wait.
		while (!LinkGuiManager.isMove) {
			yield return 0;
		}

		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			if (!LinkAdfurikunSampleC._readyNative) {
				LinkAdfurikunSampleC.SetLoad ();
			}
			yield return new WaitForSeconds (1.0f);
			// NazoFlag[0] picks the second SetSet argument: 2 gives 0, 14 gives 1 and 15 gives 2;
			// any other value hides the ad instead of playing it.
			if (LinkChangeRoom.NazoFlag [0] == 2) {
				LinkAdfurikunSampleC.SetSet (0, 0);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else if (LinkChangeRoom.NazoFlag [0] == 14) {
				LinkAdfurikunSampleC.SetSet (0, 1);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else if (LinkChangeRoom.NazoFlag [0] == 15) {
				LinkAdfurikunSampleC.SetSet (0, 2);
				yield return new WaitForSeconds (1.0f);
				LinkAdfurikunSampleC.SetPlay ();
			} else {
				LinkAdfurikunSampleC.SetHide ();
			}
		}
	}

	public void DebugSetPlayNativeAd (int a)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
			if (AdfuriNativeObj != null) {
				AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
				LinkAdfurikunSampleC.SetSet (a, 0);
			}
		}
	}

	public void SetPlayNativeAd (int st)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			StartCoroutine (CoSetPlayNativeAd (st));
		}
	}

	/// <summary>
	/// Unlike CoPlayNativeAd it waits neither before the lookup nor between SetLoad and SetSet.
	/// Because it is public, calling it directly skips the platform check in SetPlayNativeAd.
	/// </summary>
	public IEnumerator CoSetPlayNativeAd (int st)
	{
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");

		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			if (!LinkAdfurikunSampleC._readyNative) {
				LinkAdfurikunSampleC.SetLoad ();
			}
			LinkAdfurikunSampleC.SetSet (0, st);
			yield return new WaitForSeconds (1.0f);
			LinkAdfurikunSampleC.SetPlay ();
		}
	}

	public void ColseNativeAd ()
	{
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			LinkAdfurikunSampleC.SetHide ();
		}
	}

	public void QuitNativeAd ()
	{
		GameObject AdfuriNativeObj = GameObject.Find ("AdfuriNative");
		if (AdfuriNativeObj != null) {
			AdfurikunSampleC LinkAdfurikunSampleC = AdfuriNativeObj.GetComponent<AdfurikunSampleC> ();
			LinkAdfurikunSampleC.Setdispose ();
		}
	}
}
