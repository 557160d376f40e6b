/*
 * Shows a localized "video could not be fetched" notice and hands control back to GuiManager after
 * a rewarded-video attempt. Start picks the notice text from the stored Language preference, where
 * 0 is Japanese and 1 is English. SetAdfuri shows the notice when there is no network; otherwise
 * it asks the component on the scene object named AdfuriNative to play the reward movie. Closing
 * the notice, or a failed or skipped result, sets GuiManager.isTapStart, or returns to the title
 * when GuiManager.isEnding is set.
 */
using UnityEngine;
using System.Collections;

public class UnityAds : MonoBehaviour {

	public GuiManager LinkGuiManager;
	public HintScript LinkHintScript;

    public GameObject NetChuuiObj;

    public UnityEngine.UI.Text NetChui;
    public string[] NetChuiText;
    public int Language;

    void Start () {
        NetChuiText = new string[2];
        NetChuiText[0] = "動画が取得できませんでした。";
        NetChuiText[1] = "Failed to fetch video.";

        Language = PlayerPrefs.GetInt("Language", 0);
        // The stored Language must be 0 or 1, because it indexes the two-entry text array
        // directly.
        NetChui.text = NetChuiText[Language];

	}


    public void ShowRewardedAd()
    {

    }

   
    public void SetNetChuui()
    {
        if (LinkGuiManager.isEnding)
        {
            LinkGuiManager.SetReturnTitle();
        }
        else
        {
            NetChuuiObj.SetActive(true);
        }

    }
    public void PushNetChuiCloseButton()
    {
        NetChuuiObj.SetActive(false);
        // The coroutine sets isTapStart one frame later, after the frame in which the close tap
        // was handled.
        StartCoroutine(CoPushNetChuiCloseButton());
    }
    IEnumerator CoPushNetChuiCloseButton()
    {
        yield return 0;
        LinkGuiManager.isTapStart = true;

    }

    public void SetFailedSkipped()
    {
        if (LinkGuiManager.isEnding)
        {
            LinkGuiManager.SetReturnTitle();
        }
        else
        {
            LinkGuiManager.isTapStart = true;
        }

    }
    public void SetAdfuri()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NetChuuiObj.SetActive(true);
        }
        else
        {
            // If no object with this name exists, nothing happens and no notice is shown.
            GameObject AdfuriGameObject = GameObject.Find("AdfuriNative");
            if (AdfuriGameObject != null)
            {
                AdfuriGameObject.GetComponent<AdfurikunSampleC>().SetPlayMovieReward();
            }
        }

    }

}
