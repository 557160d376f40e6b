/*
 * Each LateUpdate, after animation has posed the model, nudges two bones: ScaleBoneA by -0.05 on
 * local x, and ScaleBoneB by -0.01 on x and +0.01 on y.
 */
using UnityEngine;

public class DogDoppe : MonoBehaviour {

	public GameObject ScaleBoneA;
	public GameObject ScaleBoneB;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//modelË§ùÊà?
	void LateUpdate(){
		// If the Animator does not rewrite these bones every frame, these offsets add up frame
		// after frame.
		Vector3 posTemp = ScaleBoneA.transform.localPosition;
		posTemp.x += -0.05f;
		ScaleBoneA.transform.localPosition = posTemp;
		
		posTemp = ScaleBoneB.transform.localPosition;
		posTemp.x += -0.01f;
		posTemp.y += 0.01f;
		ScaleBoneB.transform.localPosition = posTemp;

		Vector3 rotaTemp = ScaleBoneB.transform.localEulerAngles;
		rotaTemp.z += -0;
		ScaleBoneB.transform.localEulerAngles = rotaTemp;
	}


}
