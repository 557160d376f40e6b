/*
 * Makes the camera follow the target dog in LateUpdate, after the dog has moved, until DogGui
 * reports the goal. x is offset by 2.5 and z by 1, while y stays fixed at 0.4 plus CameraOffset.
 */
using UnityEngine;

public class DogCamera : MonoBehaviour {

	public GameObject TargeDogObj;
	public GameObject CameraObj;
	public float CameraOffset;

	private DogGui LinkDogGui;

	// Use this for initialization
	void Start () 
	{
		LinkDogGui = (DogGui)FindObjectOfType(typeof(DogGui));
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void LateUpdate() {
		
		if(LinkDogGui.isGoal == false) {
			Vector3 CameraPos = TargeDogObj.transform.position;
			CameraPos.x += 2.5f;
			CameraPos.y = 0.4f + CameraOffset;
			CameraPos.z += 1;
			CameraObj.transform.position = CameraPos;
		}
		
	}
}
