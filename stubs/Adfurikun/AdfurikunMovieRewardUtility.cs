// Stand-in for the Adfurikun reward-movie ad utility: no ad network is reached; the movie "plays" to its end at once.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	GameObject srcObject;

	public void setMovieRewardSrcObject (GameObject go)
	{
		srcObject = go;
	}

	public void playMovieReward ()
	{
		StartCoroutine (Play ());
	}

	// The movie plays once the ad network has its source object.
	IEnumerator Play ()
	{
		while (srcObject == null) {
			yield return null;
		}
		Console.WriteLine ("ad: reward movie played");
		srcObject.SendMessage ("MovieRewardCallback", new ArrayList { 2, "standin", "" });
		srcObject.SendMessage ("MovieRewardCallback", new ArrayList { 3, "standin", "" });
	}
}
