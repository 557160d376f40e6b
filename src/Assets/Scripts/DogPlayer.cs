/*
 * Moves the dog forward in FixedUpdate once the first tap starts the run, with speed growing up to
 * a cap, and handles goal and item triggers. In infinite mode, two map blocks leapfrog ahead of
 * the dog, and each move asks DogSetItem to refill the block: the goal goes on block GoalNum and
 * later blocks stay empty. DogCol sets isCrash on a crash, which stops both movement and jumping.
 */
using UnityEngine;
using System.Collections;

public class DogPlayer : MonoBehaviour {

	public GameObject PlayerDogObj;

	public bool isRun;
	public bool isCrash;


	DogGui LinkDogGui;

	float Speed;
	float MaxSpeed = 50f;

	bool isHit;
	bool isOldHit;

	public int GoalNum =1;

	public int BlockNum;

	Vector3 OldPlayerDogPos = Vector3.zero;

	void Start () {

		LinkDogGui = FindObjectOfType(typeof(DogGui)) as DogGui;
		// Overrides any inspector value: the goal is at block 200 normally and at block 2 in the
		// goal stage.
		GoalNum = 200;

		if(LinkDogGui.isGoalStage){
			GoalNum =2;
		}

		if(LinkDogGui.isInf){
			// Passing 1 leaves item slot 1 free on the opening block; passing -1 fills every slot.
			LinkDogGui.MapObj [0].GetComponent<DogSetItem> ().SetKui (1);
			LinkDogGui.MapObj [1].GetComponent<DogSetItem> ().SetKui (-1);
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (LinkDogGui.isInf) {
			// The block at index BlockNum % 2 moves 30 ahead each time the dog passes 20 +
			// 15·BlockNum. At z 20 block 0 moves, at z 35 block 1, and at z 50 block 0 again,
			// which in the goal stage is where BlockNum 2 gets the goal.
			float PP = 20 + BlockNum * 15;
			if (PlayerDogObj.transform.position.z > PP) {
				int nn = 0; 
				if (BlockNum % 2 == 1) {
					nn = 1;
				}

				Vector3 posTemp = LinkDogGui.MapObj [nn].transform.position;
				posTemp.z += 30;
				LinkDogGui.MapObj [nn].transform.position = posTemp;

				if(BlockNum == GoalNum){
					//„Ç¥„Éº„É´
					LinkDogGui.MapObj [nn].GetComponent<DogSetItem> ().SetKui (-3);
				}else if(BlockNum > GoalNum){
					//„Ç¥„Éº„É´‰ª•Èôç
					LinkDogGui.MapObj [nn].GetComponent<DogSetItem> ().SetKui (-2);
				}else{
					//ÈÄöÂ∏∏
					LinkDogGui.MapObj [nn].GetComponent<DogSetItem> ().SetKui (-1);
				}

				BlockNum++;
			}
		}

	}



	void FixedUpdate(){
		if (isRun&&!isCrash) {

			// Starting from rest, speed goes 0.5, then 1.0025, growing faster as it rises. It is
			// capped at 50, which moves the dog 0.05 per physics step.
			Speed = Speed + 0.5f +Speed *0.005f;
			if(Speed > MaxSpeed){
				Speed =MaxSpeed;
			}
			PlayerDogObj.GetComponent<Rigidbody> ().position += Vector3.forward * Speed * 0.001f;
		} else {

		}

		isOldHit = isHit;

		OldPlayerDogPos = PlayerDogObj.transform.position;
	}

	public void SetDogMove(){
		// The first call starts the run; later calls play the jump unless the dog has crashed.
		if (isRun == false) {
			PlayerDogObj.GetComponent<Animator> ().CrossFade ("SmallDogsWalk", 0.1f);
			LinkDogGui.SetJumpButton ();
			isRun = true;

			LinkDogGui.PlaySound (1, 1.0f);
		} else {
			if(!isCrash){
				PlayerDogObj.GetComponent<Animator> ().CrossFade ("SmallDogsJump", 0.1f);
				LinkDogGui.PlaySound (2, 1.0f);
			}


		}
	}




	public void StartJump(){
		// During a jump the Col box is off and the capsule is doubled in height. The bottom stays
		// at y 0 in both states: 0.3 − 0.6/2 here and 0.15 − 0.3/2 in EndJump.
		PlayerDogObj.transform.Find ("Col").gameObject.GetComponent<BoxCollider> ().enabled = false;
		PlayerDogObj.GetComponent<CapsuleCollider>().height = 0.6f;
		PlayerDogObj.GetComponent<CapsuleCollider> ().center = new Vector3 (0, 0.3f, 0);

	}

	public void EndJump(){

		PlayerDogObj.transform.Find ("Col").gameObject.GetComponent<BoxCollider> ().enabled = true;
		PlayerDogObj.GetComponent<CapsuleCollider>().height = 0.3f;
		PlayerDogObj.GetComponent<CapsuleCollider> ().center = new Vector3 (0, 0.15f, 0);
	

	}

	void OnTriggerEnter(Collider other){
		if (other.transform.gameObject.name == "GoalObj(Clone)"||other.transform.gameObject.name == "GoalObj") {
			LinkDogGui.PlaySound(7,1);
			LinkDogGui.isGoal = true;
			LinkDogGui.FalsePlayerButton();

			//„Ç¥„Éº„É´
			StartCoroutine(  CoSetGoal() );

		}else if(other.transform.gameObject.name == "HoneItem(Clone)"||other.transform.gameObject.name == "HoneItem"){
			other.transform.gameObject.SetActive(false);
			Vector3 posTemp = other.transform.position;
			posTemp.y += 0.2f;
			LinkDogGui.HoneEffObj.transform.position = posTemp;
			LinkDogGui.HoneEffObj.GetComponent<ParticleSystem>().Play();
			
			//„Çπ„Éî„Éº„ÉâÊ∏õÈÄ?
			LinkDogGui.TimeScaleVar -= 0.1f;
			// After the 0.1 slowdown, the scale never drops below 1: 1.05 becomes 0.95, which is
			// then raised to 1.
			if(LinkDogGui.TimeScaleVar < 1){
				LinkDogGui.TimeScaleVar = 1;
			}

			LinkDogGui.MesEffObj.GetComponent<ParticleSystem>().Play();
			LinkDogGui.PlaySound(5,1);


		}else if(other.transform.gameObject.name == "CoinItem(Clone)"||other.transform.gameObject.name == "CoinItem"){
			other.transform.gameObject.SetActive(false);
			Vector3 posTemp = other.transform.position;
			posTemp.y += 0.4f;
			LinkDogGui.CoinEffObj.transform.position = posTemp;
			LinkDogGui.CoinEffObj.GetComponent<ParticleSystem>().Play();

			LinkDogGui.SetCoin(1);

			LinkDogGui.PlaySound(4,1);
		}
	}

	private IEnumerator  CoSetGoal(){
		// WaitForSeconds uses scaled time, so the wait is shorter once the game has sped up.
		// Afterwards, timeScale 0 freezes the scene until it is reloaded.
		yield return new WaitForSeconds (2);

		LinkDogGui.SetGoal ();
		
		//„Çπ„Éî„Éº„ÉâÊ∏õÈÄ?
		isRun = false;
		Time.timeScale = 0;
	}

}
