// Stand-in for the Adfurikun interstitial-movie ad utility: no ad network is reached; the movie "plays" to its end at once.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieInterstitialUtility : MonoBehaviour
{
	GameObject srcObject;

	public void setMovieInterstitialSrcObject (GameObject go)
	{
		srcObject = go;
	}

	public void playMovieInterstitial ()
	{
		StartCoroutine (Play ());
	}

	// The movie plays once the ad network has its source object.
	IEnumerator Play ()
	{
		while (srcObject == null) {
			yield return null;
		}
		Console.WriteLine ("ad: interstitial movie played");
		srcObject.SendMessage ("MovieInterstitialCallback", new ArrayList { 2, "standin", "" });
		srcObject.SendMessage ("MovieInterstitialCallback", new ArrayList { 3, "standin", "" });
	}
}
