/*
 * Main menu controller. On start it applies the saved sound setting, and it also handles the
 * Escape key, the play button, the remove-ads popup, the store links and a sound toggle. Play
 * waits 1.5 seconds after the start sound before it pushes the map screen. The remove-ads purchase
 * is passed to the InAppPurchases singleton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainView : BaseMenu
{
	public GameObject title;
	bool flag;

	public GameObject musicOn;
	 
	public GameObject musicOff;



	public GameObject quitPopup;

	public RectTransform titleEndPoint;
	public GameObject WhiteImage;
	public GameObject playbutton;
    public GameObject removeAdPopUp;


    void Start()
	{
		SoundManager.Instance.BGM.volume = 0.4f;
		ConsoliAds.Instance.LogScreen("MainMenu");
		// The setting is stored as a string. Only the exact value "False" mutes, so any other
		// value, empty included, leaves sound on.
		if (GameManager.Instance.gameStats.IsSoundOn == "False")
		{
			SoundManager.Instance.BGM.mute = true;
			SoundManager.Instance.oneshot.mute = true;

		}
		else
		{
			SoundManager.Instance.BGM.mute = false;
			SoundManager.Instance.oneshot.mute = false;
		}
	}



	void Update()
	{
		// If the quit popup is hidden, Escape scales it up to full size over 0.5 seconds. With no
		// popup assigned, Escape quits straight away. The No button hides the popup by setting its
		// scale to zero, which is what the scale check here detects.
		if (Input.GetKeyDown(KeyCode.Escape))
		{


			if (quitPopup != null)
			{
				if (quitPopup.GetComponent<RectTransform>().localScale != Vector3.one)
				{
					Hashtable hashTable = new Hashtable();
					hashTable.Add("scale", Vector3.one);
					hashTable.Add("time", 0.5f);
					iTween.ScaleTo(quitPopup, hashTable);

				}

			}
			else
			{
				OnQuitYesButtonClicked();
			}
		}

	}






	void OnDestroy()
	{
		// Stops all running tweens, so none keep acting after this menu is destroyed.
		iTween.Stop();
	}
	public void UiItemsShowSound()
	{
		SoundManager.Instance.UiitemSoundFunc();
	}
	void SetViewContents()
	{
		
	}

	public void OnPlayButtonClicked()
	{
		                                   SoundManager.Instance.LetsStart();
		Invoke("nextscene", 1.5f);

	}


	void nextscene()
	{
		MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
	}


	public void OnStoreBtnClicked()
	{
		removeAdPopUp.SetActive(true);
		// The popup is activated first so that its scale transition can be seen.
		removeAdPopUp.GetComponent<TransitionScale>().playForward();
		SoundManager.Instance.Play_OneShot();
	}

    public void NoAdsBtnClicked()
    {
		InAppPurchases.Instance.purchaseRemoveAds();
		SoundManager.Instance.Play_OneShot();
    }

    public void OnCrossStoreBtnClicked()
	{
		removeAdPopUp.GetComponent<TransitionScale>().playReverse();
		SoundManager.Instance.Play_OneShot();
	}



	public void OnRateUsButtonClicked()
	{
		Application.OpenURL("market://details?id=com.samplestudio.wedding.bridal.dressup.salon");
		SoundManager.Instance.Play_OneShot();
	}

	public void OnMoreFunButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		SoundManager.Instance.Play_OneShot();
	}

	public void SoundOnBtnCallBack()
	{
		// Toggles the global listener volume between 0 and 1 and swaps the on/off icons. The saved
		// IsSoundOn value read in Start stays as it is.
		if (AudioListener.volume == 0)
		{ 
			AudioListener.volume = 1;
			musicOff.SetActive(false);
			musicOn.SetActive(true);
		}
		else
		{
			AudioListener.volume = 0;
			musicOff.SetActive(true);
			musicOn.SetActive(false);
			}
	}


	public void OnNoAdsButtonClicked()
	{
		SoundManager.Instance.Play_OneShot();
	}

	public void OnPrivacyPolicyButtonClicked()
	{
		SoundManager.Instance.Play_OneShot();
	}

	public void OnQuitNoButtonClicked()
	{
		quitPopup.GetComponent<RectTransform>().localScale = Vector3.zero;
		
	}

	public void OnQuitYesButtonClicked()
	{
		Application.Quit();

	}

public void OnNextButtonClick()
{
 StartCoroutine(wait());
}
/// <summary>
/// Shows the white image 0.1 seconds after the next button is clicked.
/// </summary>
IEnumerator wait()
{  

yield return new WaitForSeconds(0.1f);
	WhiteImage.SetActive(true);
   yield return new WaitForSeconds(0.1f);
}


}
