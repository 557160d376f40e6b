/*
 * Adjusts the UI for screens proportionally wider than 640:1136 (height/width below 1.775). Start
 * calls SetChangeWide once. It shows a background image, pulls three RectTransforms in by equal
 * side margins, and scales the item boxes down.
 */
using UnityEngine;
using UnityEngine.UI;

// 画面のアスペクト比を変更する

public class ChangeWide : MonoBehaviour {
    public RectTransform UIChangeWide;
    public RectTransform RoomChangeWide;
    public RectTransform FrontChangeWide;
    public GameObject BGImage;
    public GameObject[] ItemBoxObj;
    public GameObject[] ItemBoxPosObj;
    public GameObject UIRootObj;
        
    void Start () {
        SetChangeWide();
    }

    void Update () {

    }

    public void SetChangeWide() {

        float width = Screen.width;
        float height = Screen.height;
        float hi = height / width;
        // 1136 640 比率
        if (hi < 1.775f) {
            // 16:9背景を表示
            BGImage.SetActive(true);

            // draw_width is the width a 640:1136 area would need at this height, converted into a
            // canvas treated as 800 units wide. For 1536x2048: 2048/1.775 gives 1153,
            // 1153*800/1536 gives 600, so the margin is 100 on each side.
            int draw_width =  (int)(height / 1.775f);
            draw_width = draw_width * 800 / (int)width;
            int margin = (800 - draw_width) / 2;

            RoomChangeWide.offsetMin = new Vector2(margin, 0);
            RoomChangeWide.offsetMax = new Vector2(-margin, 0);
            UIChangeWide.offsetMin = new Vector2(margin, 0);
            UIChangeWide.offsetMax = new Vector2(-margin, 0);
            FrontChangeWide.offsetMin = new Vector2(margin, 0);
            FrontChangeWide.offsetMax = new Vector2(-margin, 0);

            // スケーリング
            float sizeRate = 1.0f - ((1.775f - hi) * 0.5f);
            // sizeRate shrinks by half the ratio gap, so hi 1.333 gives about 0.779. yajipos is
            // always 0 here, so the position updates below leave positions unchanged.
            float yajipos = (1.775f - hi) * 0f;

            // ItemBoxPosObj is read with the same index, so it must be at least as long as
            // ItemBoxObj. Every object in both arrays needs an Image component.
            for (int i = 0; i < ItemBoxObj.Length; i++) {
                ItemBoxObj[i].transform.localScale = new Vector3(sizeRate, sizeRate, sizeRate);
                Vector3 pos = ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition;
                Vector3 pos2 = ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition;
                pos.y -= yajipos;
                pos2.y -= yajipos;
                ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition = pos;
                ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition = pos2;
            }
        }
    }
    
    /// <summary>
    /// Walks all descendants of go depth-first. It lowers by yajipos each child whose Image sprite
    /// has one of the three listed names.
    /// </summary>
    private void YajiIdou(GameObject go, float yajipos) {
        foreach (Transform child in go.transform) {

            if (child.gameObject.GetComponent<Image>() != null) {
                if (child.gameObject.GetComponent<Image>().sprite.name == "Yaji" ||
                    child.gameObject.GetComponent<Image>().sprite.name == "YajiL" ||
                    child.gameObject.GetComponent<Image>().sprite.name == "YajiModoru"
                ) {
                    Vector3 pos = child.gameObject.GetComponent<Image>().rectTransform.localPosition;
                    pos.y -= yajipos;
                    child.gameObject.GetComponent<Image>().rectTransform.localPosition = pos;
                }
            }
            if (child.childCount > 0) {
                YajiIdou(child.gameObject, yajipos);
            }
        }
    }
}
