/*
 * Gives buttons press feedback: pointer down scales the hit object to 1.2 and plays a sound, and a
 * click or the end of a drag sets the scale back to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class GachaButtonScript : MonoBehaviour, IDragHandler ,IEndDragHandler,IPointerClickHandler,IPointerDownHandler{

	GachaScript LinkGachaScript;

	void Start () {
		LinkGachaScript = FindObjectOfType(typeof(GachaScript)) as GachaScript;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPointerDown(PointerEventData eventData){
		// This is the object the press raycast hit, which may be a child of the object holding
		// this script.
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3(1.2f,1.2f,1.2f);

		SoundButton (go);

	}

	public void OnPointerClick(PointerEventData eventData){
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3(1f,1f,1f);

	}

	public void OnEndDrag(PointerEventData eventData){
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3(1f,1f,1f);

	}

	/// <summary>
	/// Empty, but having a drag handler lets the object receive drags and therefore OnEndDrag.
	/// </summary>
	public void OnDrag(PointerEventData data) {
	}


	//SE
	void SoundButton(GameObject go){

		string StName = go.name;
		if (StName == "StartButton") {
			LinkGachaScript.PlaySound (0, 1.0f);
		} else if (StName == "GachaStartButton") {
			// GachaStartButton only plays a sound while it is interactable; any other name plays
			// sound 0.
			if (go.GetComponent<UnityEngine.UI.Button> ().interactable) {
				LinkGachaScript.PlaySound (1, 1.0f);
			}
		} else {
			LinkGachaScript.PlaySound(0,1.0f);
		}

	}

}
