/*
 * Gives buttons press feedback and routes clicks to the scene's GuiManager. A press enlarges the
 * hit object to 1.2, and a click or the end of a drag restores scale 1. Only clicks are forwarded
 * to GuiManager.PushButton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragMove :MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler {
    private GuiManager LinkGuiManager;

    /// <summary>
    /// Finds one GuiManager at Start. If the scene has none, the field stays null and PushButton
    /// fails on click.
    /// </summary>
    void Start () {
        // マネージャー取得
        LinkGuiManager = FindObjectOfType(typeof(GuiManager)) as GuiManager;
    }

    void Update () {

    }

    public void OnPointerDown(PointerEventData eventData) {
        // Scales the object the press raycast hit, which can be a child rather than this
        // component's own object.
        GameObject pushObj = eventData.pointerPressRaycast.gameObject;
        string name = pushObj.name;

        pushObj.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
    }

    public void OnPointerClick(PointerEventData eventData) {
        GameObject pushObj = eventData.pointerPressRaycast.gameObject;
        pushObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
        PushButton(pushObj);
    }

    /// <summary>
    /// A drag stops the click from firing, so the scale is restored here instead.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData) {
        GameObject pushObj = eventData.pointerPressRaycast.gameObject;
        pushObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
    }

    public void OnDrag(PointerEventData data){


    }
    
    private void SoundButton(GameObject go) {
        string name = go.name;
    }

    private void PushButton(GameObject go) {
        LinkGuiManager.PushButton(go);
    }
    
}
