/*
 * Handles pointer input on UI buttons and forwards presses to the dogs held by the DogGui found at
 * Start. Pointer down on a player button calls SetDogMove on the matching dog, and other buttons
 * grow to 1.2 as press feedback. Click or end-drag resets the scale to 1. SoundButton then plays
 * sound 0 for every button except the player and gacha start buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DogButtonScript : MonoBehaviour ,IDragHandler,IEndDragHandler,IPointerClickHandler,IPointerDownHandler
{
	
	private DogGui LinkDogGui;
	// Use this for initialization
	void Start () 
	{
		LinkDogGui = (DogGui)FindObjectOfType(typeof(DogGui));
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	public void OnPointerDown (PointerEventData eventData)
	{
		// Names are taken from the raycast hit object, which may differ from the object holding
		// this script.
		GameObject PointerDownObj = eventData.pointerPressRaycast.gameObject;


		if (PointerDownObj.name == "PlayerButton") {
			// PlayerButton moves the dog at DogGui.DogNum in SimpleObj and grows to 1.1;
			// Player0Button and Player1Button index PlayerDogObj directly and keep their scale.
			LinkDogGui.SimpleObj[LinkDogGui.DogNum].GetComponent<DogPlayer>().SetDogMove();
				PointerDownObj.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
				

		} else if (PointerDownObj.name == "Player0Button") {

			LinkDogGui.PlayerDogObj[0].GetComponent<DogPlayer>().SetDogMove();
						
		} else if (PointerDownObj.name == "Player1Button") {
			LinkDogGui.PlayerDogObj[1].GetComponent<DogPlayer>().SetDogMove();
						
		} else {
				PointerDownObj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
					
		}

		SoundButton (PointerDownObj);



	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
		GameObject PointerClickObj = eventData.pointerPressRaycast.gameObject;

		PointerClickObj.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	public void OnEndDrag (PointerEventData eventData)
	{

		GameObject PointerEndDragObj = eventData.pointerPressRaycast.gameObject;

		PointerEndDragObj.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	public void OnDrag (PointerEventData data)
	{
		
	}

	void SoundButton(GameObject go) 
	{
		string objName = go.name;
		if (objName == "PlayerButton") {
			if(LinkDogGui.SimpleObj[LinkDogGui.DogNum].GetComponent<DogPlayer>().isRun) {
			}
		} else if(objName =="GachaStartButton") {

		} else {
			LinkDogGui.PlaySound(0, 1f);
		}
	}
	
}
