/*
 * Refills a map block. CoSetKui hides every child of every ItemPos and waits one frame. It then
 * places a goal at ItemPos[0] (-3), leaves the block empty (-2), or fills each slot except index
 * ii at random.
 */
using UnityEngine;
using System.Collections;

public class DogSetItem : MonoBehaviour {

	public GameObject[] ItemPos;
	public GameObject KuiPrefab;
	public GameObject GoalPrefab;
	public GameObject HoneItemPrefab;
	public GameObject CoinItemPrefab;
	DogGui LinkDogGui;
	// Use this for initialization
	void Start () {
		LinkDogGui = FindObjectOfType(typeof(DogGui)) as DogGui;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetKui(int ii){
		StartCoroutine ( CoSetKui(ii) );
	}


	private IEnumerator CoSetKui(int ii){
		for (int i=0; i<ItemPos.Length; i++) {
			foreach (Transform child in ItemPos[i].transform) {
				child.gameObject.SetActive (false);
			}
		}


		yield return 0;

		if (ii == -3) {
			//„Ç¥„Éº„É´
			GameObject ClonItemObj = Instantiate(GoalPrefab);
			Vector3 posTemp = ItemPos[0].transform.position;
			ClonItemObj.transform.position = posTemp;
			// The goal is parented to the slot so that the next hide pass switches it off too.
			ClonItemObj.transform.SetParent(ItemPos[0].transform);
		}else if(ii == -2){
			//„Ç¥„Éº„É´‰ª•Èôç
			//treasure Nashi
			//Âõûüç?Á®ÆÁ±?
		}else{
			//ÈÄöÂ∏∏
			for (int i=0; i<ItemPos.Length; i++) {
				// Random.Range with ints excludes the max, so each slot gets Jyama with chance
				// 1/2. Outside the goal stage, HoneItem and CoinItem each get a chance of 1/16.
				int kk = Random.Range(0,2);

				if(kk == 0&&ii!=i){
					
					ItemPos[i].transform.Find ("Jyama").gameObject.SetActive (true);

				}else if(kk == 1&&ii!=i){
					if(LinkDogGui.isGoalStage ==false){

					int ff = Random.Range(0,8);
					if(ff == 0){

						ItemPos[i].transform.Find ("HoneItem").gameObject.SetActive (true);

					}
					if(ff == 1){
						//„Ç≥„Ç§„É≥„Ç¢„Ç§„ÉÜ„É?
						ItemPos[i].transform.Find ("CoinItem").gameObject.SetActive (true);


					}

					}
				}

			}

		}

	}
}
