/*
 * Keeps a row of inventory slots, records which items the player has picked up or used, and saves
 * both through PlayerPrefs. Start loads slot contents and per-item states, reading each main key
 * and falling back to its "Bak" copy when the main value is 0, then draws the slots. GetItem puts
 * an item number into the first slot showing the Empty sprite, saves it, and runs CoGetItem, which
 * animates the item to a hold position and then into the slot before redrawing. PushItemBoxButton
 * selects or deselects a slot and mirrors that in ItemFlag, and DelItemBox clears a used item's
 * slot. Item numbers index ItemSprite, ItemNum and ItemFlag directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each ItemBoxObj slot is looked up by child name, so it needs an "ItemImage" child holding
/// "ItemAttackEff", "ItemElecEff" and "ItemFireSmall", plus a "UseImage" child that marks the
/// selected slot.
/// </summary>
public class ItemBox : MonoBehaviour
{
    //インベントリ内のアイテムオブジェクト 　0：Empty 　1〜10：アイテム
    public GameObject[] ItemBoxObj;
    //インベントリの中身　アイテム番号  0：Empty 　1〜     ：アイテム
    public int[] BoxItemNum;
    //アイテムごとの取得フラグ
    public int[] ItemNum;
    //アイテムの画像
    public Sprite[] ItemSprite;
    //何番目のボタンを押したらアイテムが取れるか
    public int[] GetItemButtonNum;
    //アイテムに対する使用判定のフラグ
    public int[] ItemFlag;
    //GameObjects
    public GuiManager LinkGuiManager;
    public SoundScript LinkSoundScript;

    public GameObject BlackImage;
    public GameObject GetItemImage;
    public GameObject CanvasObj;
    /// <summary>
    /// Set by CoGetItem from the mouse or touch position in viewport units (0 to 1) before
    /// converting to canvas coordinates.
    /// </summary>
    private Vector2 ViewportPoint;
    private Vector2 TouchPoint;

    //手に入れたときアイテムが移動するアニメーション位置
    public GameObject[] ItemBoxPosImage;
    public Sprite[] AppleItemSprite;
    /// <summary>
    /// Read by PushItemBoxButton as a second way to allow slot selection; it is not set anywhere in
    /// this class.
    /// </summary>
    public bool isItemBoxSelect;

    public GameObject ItemTestImage;

    /// <summary>
    /// Its localPosition is the hold point where a picked-up item pauses, enlarged, between the
    /// touch point and its slot.
    /// </summary>
    public GameObject ItemGetPosObj;

    // Start is called before the first frame update
    void Start()
    {
        // ItemFlag is rebuilt on every Start and never saved, so a selected item is forgotten when
        // the scene reloads.
        ItemFlag=new int[ItemSprite.Length];

        // BoxItemNum has one entry per slot, while ItemNum is sized to ItemSprite so any item
        // number that has a sprite can be used as an index.
        BoxItemNum = new int[ItemBoxObj.Length];
        ItemNum = new int[ItemSprite.Length];

        // ResetData chooses one of three modes: 1 zeroes every saved slot and item key, -1 copies
        // the Debug keys into both live and backup keys, and any other value loads normally.
        int resetdata = PlayerPrefs.GetInt("ResetData", 0);
        if (resetdata == 1)
        {
            //デバッグ用に装備アイテムのセーブを全部リセットする
            for (int i = 0; i < BoxItemNum.Length; i++)
            {
                PlayerPrefs.SetInt("BoxItemNum" + i, 0);
                PlayerPrefs.SetInt("BoxItemNumBak" + i, 0);
            }
            //デバッグ用にアイテム取得のセーブを全部リセットする
            for (int i = 0; i < ItemNum.Length; i++)
            {
                PlayerPrefs.SetInt("ItemNum" + i, 0);
                PlayerPrefs.SetInt("ItemNumBak" + i, 0);
            }
        }
        else if(resetdata == -1)
        {
            //デバッグ用に装備アイテムのセーブを使用する
            for (int i = 0; i < BoxItemNum.Length; i++)
            {
                BoxItemNum[i] = PlayerPrefs.GetInt("DebugBoxItemNum" + i, 0);
                PlayerPrefs.SetInt("BoxItemNum" + i, BoxItemNum[i]);
                PlayerPrefs.SetInt("BoxItemNumBak" + i, BoxItemNum[i]);
            }
            //デバッグ用にアイテム取得のセーブを使用する
            for (int i = 0; i < ItemNum.Length; i++)
            {
                ItemNum[i] = PlayerPrefs.GetInt("DebugItemNum" + i, 0);
                PlayerPrefs.SetInt("ItemNum" + i, ItemNum[i]);
                PlayerPrefs.SetInt("ItemNumBak" + i, ItemNum[i]);
            }
        }
        else
        {
            //装備アイテムのロード
            for (int i = 0; i < BoxItemNum.Length; i++)
            {
                // A saved 0 means empty, so the backup key is tried only then; with main 0 and Bak
                // 5 the slot loads as item 5.
                BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNum" + i, 0);
                if(BoxItemNum[i]==0)
                {
                    BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNumBak" + i, 0);
                }
            }
            //アイテム取得のロード
            for (int i = 0; i < ItemNum.Length; i++)
            {
                ItemNum[i] = PlayerPrefs.GetInt("ItemNum" + i, 0);
                if(ItemNum[i]==0)
                {
                    ItemNum[i] = PlayerPrefs.GetInt("ItemNumBak" + i, 0);
                }
            }
        }

        //アイテムBoxの表示
        SetBoxItem();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GetItemSound()
    {
        LinkSoundScript.PlaySound(6,1.0f);
    }

    public void SelectItemSound()
    {
        LinkSoundScript.PlaySound(23, 0.5f);
    }

    /// <summary>
    /// num is an item number, not a slot index, and must be a valid index into ItemNum and
    /// ItemSprite.
    /// </summary>
    public void GetItem(int num)
    {
        //inventory箱に空きがあるかどうかを最初に確認する
        int getidx = -1;
        for(int i=0;i<ItemBoxObj.Length; i++)
        {
            // A slot counts as empty when its displayed sprite is named "Empty", not when
            // BoxItemNum holds 0.
            if(ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name=="Empty")
            {
                getidx = i;
                break;
            }
        }
        if(getidx>-1)
        {
            // Item state 1 means held; DelItemBox later sets 2 for used.
            ItemNum[num] = 1;
            PlayerPrefs.SetInt("ItemNum" + num,ItemNum[num]);
            PlayerPrefs.SetInt("ItemNumBak" + num, ItemNum[num]);
            //プレイヤーがアイテムを取得する
            BoxItemNum[getidx] = num;
            //プレイヤーがアイテムを取得するアニメーションを再生する

            GetItemImage.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[getidx]];
            // All three effect children are turned off first so an effect from the previously
            // shown item does not stay on the pop-up.
            GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(false);
            GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(false);
            GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(false);
            if (BoxItemNum[getidx]==101)
            {
                GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(true);
            }
            else if (BoxItemNum[getidx] == 102)
            {
                GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(true);
            }
            else if (BoxItemNum[getidx] == 106)
            {
                GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(true);
            }

            //アイテムを使うとき必要な情報を保存しておく
            PlayerPrefs.SetInt("BoxItemNum" + getidx, BoxItemNum[getidx]);
            PlayerPrefs.SetInt("BoxItemNumBak" + getidx, BoxItemNum[getidx]);
            GetItemSound();
            // The slot's own image is not updated until the coroutine ends and calls SetBoxItem.
            StartCoroutine(CoGetItem(num, getidx));
        }
        else
        {
            //ここにくることはない
        }
    }

    IEnumerator CoGetItem(int num,int box)
    {
        // The pop-up starts where the player last touched, converted from screen pixels to
        // viewport units and then to canvas coordinates.
        ViewportPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        TouchPoint = ViewportPoint;
        Vector2 WorldObject_ScreenPosition = WorldObjectScreenPosition(TouchPoint, CanvasObj);
        GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = WorldObject_ScreenPosition;
        Vector2 getp = ItemGetPosObj.GetComponent<Image>().rectTransform.localPosition;
        BlackImage.SetActive(true);
        GetItemImage.SetActive(true);
        float timer = 0;
        Color c=BlackImage.GetComponent<Image>().color;
        c.a = 0.0f;
        while (timer < 1.0f)
        {
            // Time is scaled by 5, so the fade-in lasts about 0.2 seconds; timer is clamped to 1
            // so the last frame lands exactly on the hold point.
            timer +=Time.deltaTime*5.0f;
            if(timer>1.0f)
            {
                timer = 1.0f;
            }
            // The black overlay tops out at alpha 0.7 while the item scales from 0 to full size.
            c.a = timer*0.7f;
            BlackImage.GetComponent<Image>().color = c;
            GetItemImage.transform.localScale = new Vector3(timer, timer, timer);
            Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
            vec.x = Mathf.Lerp(WorldObject_ScreenPosition.x, getp.x, timer);
            vec.y = Mathf.Lerp(WorldObject_ScreenPosition.y, getp.y, timer);
            GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;

            yield return 0;
        }

        // The item stays at full size on the hold point for one second.
        yield return new WaitForSeconds(1.0f);

        Vector2 boxp = ItemBoxPosImage[box].GetComponent<Image>().rectTransform.localPosition;
        // ItemTestImage is moved to the target slot's position.
        ItemTestImage.GetComponent<Image>().rectTransform.anchoredPosition = boxp;
        while (timer>0.0f)
        {
            timer -= Time.deltaTime * 5.0f;
            if(timer<0.0f)
            {
                timer = 0.0f;
            }
            c.a = timer * 0.7f;
            BlackImage.GetComponent<Image>().color = c;
            GetItemImage.transform.localScale = new Vector3(timer, timer, timer);
            Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
            // With timer going from 1 to 0, these lerps move the item from the hold point to the
            // slot while it shrinks and the overlay fades out.
            vec.x = Mathf.Lerp(boxp.x, getp.x, timer);
            vec.y = Mathf.Lerp(boxp.y, getp.y, timer);
            GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;

            yield return 0;
        }
        BlackImage.SetActive(false);
        GetItemImage.SetActive(false);

        SetBoxItem();
    }

    /// <summary>
    /// Redraws every slot from BoxItemNum; items 101, 102 and 106 also switch on their effect
    /// child, and this method never switches effects off.
    /// </summary>
    private void SetBoxItem()
    {
        for (int i = 0; i < ItemBoxObj.Length; i++)
        {
            ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[i]];
            //アイテム種別によって、加工する必要があるアイテムを更新する
            if (BoxItemNum[i] == 101)
            {
                ItemBoxObj[i].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(true);
            }
            else if (BoxItemNum[i] == 102)
            {
                ItemBoxObj[i].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(true);
            }
            else if (BoxItemNum[i] == 106)
            {
                ItemBoxObj[i].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(true);
            }
        }
    }

    public void PushItemBoxButton(int num)
    {
        // Taps are ignored unless GuiManager.isMove is true or isItemBoxSelect is set.
        if (LinkGuiManager.isMove == false && isItemBoxSelect==false)
        {
            return;
        }

        // Empty slots (item 0) do nothing and play no sound.
        if (BoxItemNum[num] != 0)
        {
            // Tapping the slot that is already selected deselects it and clears its item's flag.
            if(ItemBoxObj[num].transform.Find("UseImage").gameObject.activeSelf == true)
            {
                ItemBoxObj[num].transform.Find("UseImage").gameObject.SetActive(false);
                SetItemUseFlag(BoxItemNum[num], 0);
            }
            else
            {
                // Any other selected slot is cleared first, so at most one slot is selected after
                // this method.
                for (int i = 0; i < ItemBoxObj.Length; i++)
                {
                    if (ItemBoxObj[i].transform.Find("UseImage").gameObject.activeSelf == true)
                    {
                        ItemBoxObj[i].transform.Find("UseImage").gameObject.SetActive(false);
                        //選択していたアイテムの情報を無くす
                        SetItemUseFlag(BoxItemNum[i], 0);
                    }
                }
                ItemBoxObj[num].transform.Find("UseImage").gameObject.SetActive(true);
                //選択しているアイテムの情報を保存しておく
                SetItemUseFlag(BoxItemNum[num], 1);
            }
            SelectItemSound();
        }

    }

    /// <summary>
    /// ItemFlag is indexed by item number, not slot, so num must be below ItemSprite.Length.
    /// </summary>
    private void SetItemUseFlag(int num, int flag)
    {
        ItemFlag[num] = flag;
    }


    /// <summary>
    /// Converts a viewport point to coordinates centered on the canvas; with a 1080x1920 canvas,
    /// (0.5, 0.5) becomes (0, 0) and (1, 1) becomes (540, 960).
    /// </summary>
    Vector2 WorldObjectScreenPosition(Vector2 vp, GameObject ro)
    {
        RectTransform CanvasRect = ro.GetComponent<RectTransform>();

        Vector2 ViewportPosition = new Vector2((vp.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f), (vp.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));

        Vector2 WorldObject_ScreenPosition = ViewportPosition;

        return WorldObject_ScreenPosition;

    }

    /// <summary>
    /// Index 0 of GetItemButtonNum is skipped, and a match at index i means button num yields item
    /// number i.
    /// </summary>
    public bool CheckGetItem(int num)
    {
        bool isget = false;

        for (int i = 1; i < GetItemButtonNum.Length; i++)
        {
            if (num == GetItemButtonNum[i])
            {
                isget = true;
            }
        }

        return isget;
    }

    /// <summary>
    /// Calls GetItem once for every index that matches, so if two entries share a button number
    /// both items are granted.
    /// </summary>
    public void StartGetItem(int num)
    {
        for (int i = 1; i < GetItemButtonNum.Length; i++)
        {
            if (num == GetItemButtonNum[i])
            {
                GetItem(i);
            }
        }
    }

    public bool CheckItemBoxEmpty()
    {
        bool isempty = false;
        for (int i = 0; i < ItemBoxObj.Length; i++)
        {
            if (ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name == "Empty")
            {
                isempty = true;
                break;
            }
        }
        return isempty;
    }

    //アイテムをinventoryから消去する
    //今回はリンゴをえさに使う箇所を想定している
    public void DelItemBox(int num)
    {
        //注意点：内部で使う番号と表示される番号にはずれがある
        //このアイテムを使ったことを記憶する
        ItemNum[num] = 2;
        // Both the main and the backup key are written so the load fallback in Start still sees
        // the used state.
        PlayerPrefs.SetInt("ItemNum" + num, ItemNum[num]);
        PlayerPrefs.SetInt("ItemNumBak" + num, ItemNum[num]);
        //アイテムボックスの処理
        int boxno=0;
        // The search starts at slot 1; if no slot from 1 on holds num, boxno stays 0 and slot 0 is
        // the one cleared.
        for(int i=1;i<BoxItemNum.Length;i++)
        {
            if(BoxItemNum[i]==num)
            {
                boxno = i;
                break;
            }
        }
        BoxItemNum[boxno] = 0;
        PlayerPrefs.SetInt("BoxItemNum" + boxno, BoxItemNum[boxno]);
        PlayerPrefs.SetInt("BoxItemNumBak" + boxno, BoxItemNum[boxno]);
        // Resets the slot visuals to ItemSprite[0] and hides its selection mark and all three
        // effects.
        ItemBoxObj[boxno].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[0];
        ItemBoxObj[boxno].transform.Find("UseImage").gameObject.SetActive(false);
        ItemBoxObj[boxno].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(false);
        ItemBoxObj[boxno].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(false);
        ItemBoxObj[boxno].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(false);

        //注意：ここではアイテムの名称に対する登録フラグは管理しない
        //　　　実際のアイテムリンゴを使う方法にて、装備解除した処理を実施し、そのアイテムのフラグを初めて切る

        ItemFlag[num] = 0;
    }

    //同梱したアイテムを戻す
    public void SetItemReturn(int num)
    {
        // Goes through GetItem, so the item is marked held again and needs a slot showing Empty.
        GetItem(num);

    }
}
