/*
 * Shows an end panel with labels in the saved language and appends play statistics read from
 * PlayerPrefs. Language 0 uses LanguageJ and TitleSprite[0], and 1 uses LanguageE and
 * TitleSprite[1]; any other value leaves the texts unchanged. OpenEndPanel reapplies the language
 * first, so the appended statistics start from fresh labels each time the panel opens. Each
 * statistic falls back to its "Bak" key when the main key reads 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndPanelScript : MonoBehaviour {
    public GameObject EndPanelObj;
    public int Language = 0;
    public Sprite[] TitleSprite;
    public Image TitleImage;
    public Text[] LanguageText;
    public string[] LanguageJ;
    public string[] LanguageE;

    void Start () {
        Language = PlayerPrefs.GetInt("Language", 0);
        SetLanguage();
    }

    void Update () {

    }

    /// <summary>
    /// 言語設定
    /// </summary>
    public void SetLanguage() {
        if (Language == 0) {
            // LanguageJ and LanguageE must be at least as long as LanguageText.
            for (int i = 0; i < LanguageText.Length; i++) {
                LanguageText[i].text = LanguageJ[i];  
            }
            TitleImage.sprite = TitleSprite[0];
        } else if (Language == 1) {
            for (int i = 0; i < LanguageText.Length; i++) {
                LanguageText[i].text = LanguageE[i];  
            }
            TitleImage.sprite = TitleSprite[1];
        }
    }


    public void OpenEndPanel() {
        EndPanelObj.SetActive(true);
        SetLanguage();

        int tapCount = 0;
        int hintCount = 0;
        float timeCount = 0;

        tapCount = PlayerPrefs.GetInt("TapCount", 0);
        if (tapCount == 0) {
            tapCount = PlayerPrefs.GetInt("TapCountBak", 0);
        }

        hintCount = PlayerPrefs.GetInt("HintCount", 0);
        if (hintCount == 0) {
            hintCount = PlayerPrefs.GetInt("HintCountBak", 0);
        }

        timeCount = PlayerPrefs.GetFloat("TimeCount", 0);
        if (timeCount == 0) {
            timeCount = PlayerPrefs.GetFloat("TimeCountBak", 0);
        }

        // Needs at least four LanguageText entries. Indices 1 to 3 receive tap count, hint count
        // and play time.
        LanguageText[1].text = LanguageText[1].text + " " + tapCount.ToString();
        LanguageText[2].text = LanguageText[2].text + " " + hintCount.ToString();

        // Splits seconds into hours, minutes and seconds. For 3725.4: 1 hour, remainder 125.4, 2
        // minutes, 5 seconds, giving "01:02:05". Hours of 100 or more print with three digits.
        int time1 = (int)(timeCount / 3600);
        float time2 = timeCount % 3600;
        int time3 = (int)(time2 / 60);
        int time4 = (int)(time2 % 60);

        string sTime1 = time1.ToString();
        string sTime3 = time3.ToString();
        string sTime4 = time4.ToString();
        if (time1 < 10) {
            sTime1 = "0" + sTime1;
        }
        if (time3 < 10) {
            sTime3 = "0" + sTime3;
        }
        if (time4 < 10) {
            sTime4 = "0" + sTime4;
        }

        LanguageText[3].text = LanguageText[3].text + " " + sTime1 + ":" + sTime3 + ":" + sTime4;
    }

    public void CloseEndPanel() {
        EndPanelObj.SetActive(false);
    }

    /// <summary>
    /// Opens a store review page, choosing a different page when running as an iPhone player.
    /// </summary>
    public void PushRevewButton() {
        // クリスマスパーティーのアプリページへジャンプ

        string url = "https://play.google.com/store/apps/details?id=com.normenia.xmasparty";
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            url = "https://itunes.apple.com/us/app//id1259582481?mt=8&action=write-review";
        }
        Application.OpenURL(url);
    }
}
