/*
 * Scales the pressed object to 1.2 on pointer down. It returns it to 1 on click or at the end of a
 * drag. It gives the same press feedback as DragMove but does not forward clicks to any manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GuiButtonScript : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler {
    void Start () {
        
    }

    void Update () {

    }

    public void OnPointerDown(PointerEventData eventData) {
        GameObject pushObj = eventData.pointerPressRaycast.gameObject;
        pushObj.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
    }

    public void OnPointerClick(PointerEventData eventData) {
        GameObject pushObj = eventData.pointerPressRaycast.gameObject;
        pushObj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Needed because a drag stops the click, which would otherwise leave the object enlarged.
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
}
