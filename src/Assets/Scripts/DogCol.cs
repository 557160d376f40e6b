/*
 * When the dog's collider enters an obstacle named Jyama while the parent DogPlayer is not crashed
 * and isMuteki is off, it plays the death animation, marks the crash, disables the jump button and
 * ends the game. A one-frame coroutine then flags the next FixedUpdate to push that obstacle along
 * z.
 */
using UnityEngine;
using System.Collections;

public class DogCol : MonoBehaviour {

	private bool isBreak = false;

	private GameObject BreakObj;

	public bool isMuteki;

	DogGui LinkDogGui;

	// Use this for initialization
	void Start () {
		LinkDogGui = FindObjectOfType(typeof(DogGui)) as DogGui;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		if (isBreak) {
			isBreak = false;

			// A positive dif means the obstacle is ahead of the dog's parent, so it gets +100
			// forward force; an obstacle behind gets -100.
			float dif = BreakObj.transform.position.z-this.gameObject.transform.parent.position.z;

			float addfo = 100;
			if(dif<0){
				addfo = -100;
			}
			BreakObj.GetComponent<Rigidbody> ().AddForce (Vector3.forward*addfo);


		}
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.gameObject.name == "Jyama(Clone)"||other.transform.gameObject.name == "Jyama") {
			if(!this.transform.parent.gameObject.GetComponent<DogPlayer>().isCrash&&!isMuteki){
				this.transform.parent.gameObject.GetComponent<DogPlayer>().PlayerDogObj.GetComponent<Animator>().CrossFade("SmallDogsDeath",0.1f);
				this.transform.parent.gameObject.GetComponent<DogPlayer>().isCrash = true;
				BreakObj = other.transform.gameObject;
				StartCoroutine(  CoBreak() );

				LinkDogGui.FalsePlayerButton();
				LinkDogGui.SetGameOver();
			}

		}
	}

	private IEnumerator  CoBreak(){
		yield return 0;
		isBreak = true;
	}
}
