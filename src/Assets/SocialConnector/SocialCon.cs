/*
 * Shares a screenshot on Android or iPhone. SetShare captures the screen as image.png, waits for
 * the end of the frame plus one more second, then passes text, URL and imagePath to
 * SocialConnector.Share. Start deletes any image left over from an earlier run.
 */
using UnityEngine;
using System.Collections;
namespace SocialConnector {
public class SocialCon : MonoBehaviour {

	string text = string.Empty;
	string URL = string.Empty;
	// Use this for initialization
	void Start () {
		// File.Delete does not throw when the file is absent, so the first run passes this step.
		System.IO.File.Delete (imagePath);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	string imagePath {
		get {
		return Application.persistentDataPath + "/image.png";
		}
	}


		public void SetShare () {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			StartCoroutine (CoSetShare ());
			}

		}

		IEnumerator CoSetShare () {
			Application.CaptureScreenshot ("image.png");
			yield return new WaitForEndOfFrame ();
			if (Application.platform == RuntimePlatform.Android) {
				text = string.Empty;
				URL = string.Empty;
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				text = string.Empty;
				URL = string.Empty;
			}

			yield return new WaitForSeconds (1.0f);
			SocialConnector.Share (text, URL, imagePath);
		}


}
}
