/*
 * Plays sound clips through this object's AudioSource and pools particle effects. Awake makes five
 * inactive clones of each Eff prefab under EffObj, so Eff and EffObj must be assigned before Awake
 * runs. PlayEff then hands the clones out in turn for each effect.
 */
using UnityEngine;
using System.Collections;

public class SoundScript : MonoBehaviour
{

	public AudioClip[] AudioClipSound;
	public GameObject[] Eff;
	public GameObject EffObj;
	GameObject[,] EffClone;
	int[] Num;

	bool isFootStep = true;
	bool isJumpSound = true;
	void Awake ()
	{
		EffClone = new GameObject[Eff.Length, 5];
		Num = new int[Eff.Length];
		SetEff ();
	}
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void PlayCoinSound ()
	{

	}

	public void PlaySound (int a, float vol)
	{
		GetComponent<AudioSource> ().PlayOneShot (AudioClipSound [a], vol);

	}

	public void PlayEff (Vector3 pos, int a, float tim, float scale)
	{
		pos.y += 0.1f;
		// Round-robin index per effect: after five plays Num[a] is 5, so it wraps to 0 and the
		// sixth call reuses the first clone, even if that clone is still playing.
		if (Num [a] >= EffClone.GetLength (1)) {
			Num [a] = 0;
		}
		EffClone [a, Num [a]].transform.position = pos;
		EffClone [a, Num [a]].SetActive (true);
		// A scale of zero or less keeps the clone's current scale, which may be one set by an
		// earlier call.
		if (scale > 0) {
			Vector3 Scale = EffClone [a, Num [a]].gameObject.transform.localScale;
			Scale.x = scale;
			Scale.y = scale;
			Scale.z = scale;
			EffClone [a, Num [a]].gameObject.transform.localScale = Scale;
		}
		EffClone [a, Num [a]].GetComponent<ParticleSystem> ().Play ();
		// With tim zero or less, nothing here deactivates the clone; it stays active until
		// EffNumFals is called.
		if (tim > 0) {
			StartCoroutine (CoPlayEff (EffClone [a, Num [a]], tim));
		}
		Num [a]++;
	}

	IEnumerator CoPlayEff (GameObject go, float tim)
	{
		yield return new WaitForSeconds (tim);
		go.SetActive (false);
	}

	public void StopEff ()
	{
		for (int i = 0; i < EffClone.GetLength (0); i++) {
			for (int j = 0; j < EffClone.GetLength (1); j++) {
				EffClone [i, j].GetComponent<ParticleSystem> ().Stop ();
			}
		}
	}

	public void EffFals ()
	{
	}

	public void EffNumFals (int j)
	{
		for (int i = 0; i < EffClone.GetLength (1); i++) {
			EffClone [j, i].SetActive (false);
		}
	}

	void SetEff ()
	{
		for (int i = 0; i < EffClone.GetLength (0); i++) {
			for (int j = 0; j < EffClone.GetLength (1); j++) {
				EffClone [i, j] = Instantiate (Eff [i]);
				EffClone [i, j].transform.parent = EffObj.transform;
				EffClone [i, j].SetActive (false);
			}
		}
	}

}
