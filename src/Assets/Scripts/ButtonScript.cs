/*
 * Press feedback for UI objects: on pointer down, the object hit by the press raycast grows to 1.2
 * scale, but only while the scene's GuiManager has isMove set; a click or drag end returns it to
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonScript : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler
{
	
	GuiManager LinkGuiManager;
	
	
	// Use this for initialization
	void Start ()
	{
		LinkGuiManager = (GuiManager)FindObjectOfType (typeof(GuiManager));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{
		if (!LinkGuiManager.isMove) {
			return;
		}
		
		// The object comes from the press raycast rather than this component's own object, so the
		// scaling reaches whichever child received the press.
		GameObject selfObject = eventData.pointerPressRaycast.gameObject;
		selfObject.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
		
		GameObject selfObject = eventData.pointerPressRaycast.gameObject;
		
		selfObject.transform.localScale = new Vector3 (1f, 1f, 1f);
	}
	
	
	public void OnEndDrag (PointerEventData eventData)
	{
		
		GameObject selfObject = eventData.pointerPressRaycast.gameObject;
		selfObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		
	}
	
	public void OnDrag (PointerEventData data)
	{
	}
	
	void SoundButton (GameObject go)
	{
		string n = go.name;
	}
}
