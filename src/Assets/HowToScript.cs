/*
 * Runs the two-page how-to screen opened from the start menu, swapping HowToRootObj with
 * StartMenuObj. Each page has its own looping coroutine that animates finger and key images. The
 * handles live in SetPageCoroutine, whose length also serves as the page count, and each left or
 * right press stops the running animations before moving to the next page. Texts come from
 * HowToTextJ or HowToTextE according to the saved Language preference, and every button press
 * plays sound 0 through LinkTitleScript.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HowToScript : MonoBehaviour {

	public TitleScript LinkTitleScript;

	public GameObject HowToRootObj;
	public GameObject StartMenuObj;
	public GameObject[] HowToObj;
	public int Language;

	public GameObject YubiImageRoot;
	public GameObject[] YubiImage;
	public GameObject YubiImageRoot1;
	public GameObject[] YubiImage1;

	public Text[] HowToText;
	public string[] HowToTextJ;
	public string[] HowToTextE;
	Coroutine[] SetPageCoroutine;

	public int PageNum;
	public Text PageText;
	public GameObject LeftButtonObj;
	public GameObject RightButtonObj;

	public RectTransform[] YubiPos;
	public GameObject KeyImageObj;
	public RectTransform[] KeyPos;
	public GameObject[] BGImageObj;
	public GameObject UseItemImageObj;
	public GameObject UseDoorObj;

	// Use this for initialization
	void Start () {
		HowToRootObj.SetActive(false);
		// The array length of 2 fixes the page count used by SetPageText, SetPage and
		// PushRightButton. The array is created here, so the push methods depend on Start having
		// run.
		SetPageCoroutine=new Coroutine[2];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PushHowToButton()
	{
		// Opening always starts at page 0 together with its animation.
		PageNum=0;
		LinkTitleScript.PlaySound(0,1.0f);
		SetLanguage();
		HowToRootObj.SetActive(true);
		StartMenuObj.SetActive(false);
		SetPage();
		SetPageText();
		SetPageCoroutine[0]=StartCoroutine(CoSetPage0());
	}

	IEnumerator CoSetPage0()
	{
		BGImageObj[0].SetActive(true);
		BGImageObj[1].SetActive(false);
		YubiImage[0].SetActive(true);
		YubiImage[1].SetActive(false);
		// Swaps the two finger images every 0.4 seconds until StopPageAnim stops the coroutine.
		while(true)
		{
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(false);
			YubiImage[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(true);
			YubiImage[1].SetActive(false);
		}
	}

	IEnumerator CoSetPage1()
	{
		// Each pass replays the whole demo from its start positions: the finger root is reset to
		// YubiPos[0], and the key to KeyPos[2] at scale 1.
		while(true)
		{
			BGImageObj[0].SetActive(false);
			BGImageObj[1].SetActive(true);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			UseItemImageObj.SetActive(false);
			UseDoorObj.SetActive(false);
			KeyImageObj.SetActive(true);

			YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=YubiPos[0].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().anchoredPosition=KeyPos[2].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().localScale=new Vector3(1.0f,1.0f,1.0f);

			float Timer=1.2f;
			float t=0;
			float p=0;
			Vector2 orip= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			// Moves the finger to YubiPos[1] over 1.2 seconds. Here p is elapsed time over
			// duration, and Mathf.Lerp clamps it to 1, so the last frame lands exactly on the
			// target even when t overshoots.
			while(t<Timer)
			{
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x, YubiPos[1].anchoredPosition.x, p);
				pos.y=Mathf.Lerp(orip.y, YubiPos[1].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			// A tap is shown by swapping the two finger images for 0.4 seconds.
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			Timer=0.5f;
			t=0;
			p=0;
			orip=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			// The key travels to KeyPos[0] in 0.5 seconds while its scale grows from 1 to 3 as
			// 1+p*2; for example, p 0.5 gives scale 2.
			while(t<Timer)
			{
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos= KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x, KeyPos[0].anchoredPosition.x, p);
				pos.y=Mathf.Lerp(orip.y, KeyPos[0].anchoredPosition.y, p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition=pos;
				Vector3 sc=KeyImageObj.GetComponent<RectTransform>().localScale;
				sc.x=1.0f+p*2.0f;
				sc.y=1.0f+p*2.0f;
				KeyImageObj.GetComponent<RectTransform>().localScale=sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);
			Timer=1.0f;
			t=0;
			p=0;
			orip=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			// The key then travels to KeyPos[1] over one second while shrinking from 3 back to 1.
			while(t<Timer)
			{
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos= KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x, KeyPos[1].anchoredPosition.x, p);
				pos.y=Mathf.Lerp(orip.y, KeyPos[1].anchoredPosition.y, p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition=pos;
				Vector3 sc=KeyImageObj.GetComponent<RectTransform>().localScale;
				sc.x=3.0f-p*2.0f;
				sc.y=3.0f-p*2.0f;
				KeyImageObj.GetComponent<RectTransform>().localScale=sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);
			Timer=1.0f;
			t=0;
			p=0;
			orip= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer)
			{
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x, YubiPos[2].anchoredPosition.x, p);
				pos.y=Mathf.Lerp(orip.y, YubiPos[2].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			// After the tap at YubiPos[2] the item image appears. After the next tap at
			// YubiPos[3], the item and key are hidden and the door image is shown, held for one
			// second before the loop restarts.
			UseItemImageObj.SetActive(true);
			Timer=1.0f;
			t=0;
			p=0;
			orip= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer)
			{
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos= YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x, YubiPos[3].anchoredPosition.x, p);
				pos.y=Mathf.Lerp(orip.y, YubiPos[3].anchoredPosition.y, p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			UseItemImageObj.SetActive(false);
			KeyImageObj.SetActive(false);
			UseDoorObj.SetActive(true);

			yield return new WaitForSeconds(1.0f);
		}
	}

	void SetLanguage()
	{
		// Defaults to 0 when no preference is saved. A value of 0 selects HowToTextJ and 1 selects
		// HowToTextE; other values leave the texts as they are. Both arrays need at least as many
		// entries as HowToText.
		Language = PlayerPrefs.GetInt("Language",0);
		for (int i = 0; i < HowToText.Length; i++) {
			if(Language==0)
			{
				HowToText[i].text=HowToTextJ[i];
			}
			else if(Language==1)
			{
				HowToText[i].text=HowToTextE[i];
			}
		}
	}

	public void PushCloseButton()
	{
		LinkTitleScript.PlaySound(0,1.0f);
		HowToRootObj.SetActive(false);
		StartMenuObj.SetActive(true);
		// Stops the animations so they do not keep running while the screen is hidden.
		StopPageAnim();
	}

	public void PushLeftButton()
	{
		LinkTitleScript.PlaySound(0,1.0f);
		StopPageAnim();
		PageNum--;
		// Clamps at page 0; only page 0 has an animation started here.
		if(PageNum==-1)
		{
			PageNum=0;
		}
		if(PageNum==0)
		{
			SetPageCoroutine[0]=StartCoroutine(CoSetPage0());
		}
		SetPageText();
		SetPage();
	}

	public void PushRightButton()
	{
		LinkTitleScript.PlaySound(0,1.0f);
		StopPageAnim();
		PageNum++;
		// Wraps past the last page back to 0. With two pages, going right from page 1 gives 2,
		// which becomes 0.
		if(PageNum==SetPageCoroutine.Length)
		{
			PageNum=0;
		}
		if(PageNum==1)
		{
			SetPageCoroutine[1]=StartCoroutine(CoSetPage1());
		}
		SetPageText();
		SetPage();
	}

	void StopPageAnim()
	{
		// Stops every stored coroutine; the handles remain in the array afterwards.
		for (int i = 0; i < SetPageCoroutine.Length; i++) {
			if(SetPageCoroutine[i]!=null)
			{
				StopCoroutine(SetPageCoroutine[i]);
			}
		}
	}
	void SetPageText()
	{
		int n=PageNum+1;
		// Example: page index 1 shows "2/2".
		PageText.text = n.ToString()+"/"+ SetPageCoroutine.Length;
	}
	void SetPage()
	{
		// The checks run in order, so on the last page the third check overrides the second. With
		// two pages, page 0 shows only Right and page 1 shows only Left.
		if(PageNum==0)
		{
			LeftButtonObj.SetActive(false);
			RightButtonObj.SetActive(true);
		}
		if(PageNum>0)
		{
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(true);
		}
		if(PageNum==SetPageCoroutine.Length-1)
		{
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(false);
		}
	}
}
