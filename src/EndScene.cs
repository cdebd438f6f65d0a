/*
 * Shows the final scene, with bride and groom dressed in the picks saved to PlayerPrefs by the
 * earlier screens. Start loads every slot at once and starts the intro text. The text then fades,
 * and the closing particle and thank-you sound follow. The camera button flashes a blank image,
 * and the home button returns to the main menu and zeroes GameManager's counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndScene : BaseMenu 
{
	public Sprite[] hairs;
	public Sprite[] facepowder;
	public Sprite[] lipstick;
	public Sprite[] eyeliner;
	public Sprite[] eyeshade;
	public Sprite[] neckless;
	public Sprite[] Dress;
	public Sprite[] Shoes;
	public Sprite[] eyeballArry;
	public Sprite[] eyeshadow;
	public Sprite[] CrownArry;
	public Sprite[] bouqet;
	public GameObject blankimage;
	public GameObject neckleschange;
	public GameObject facepowderchange;
	public GameObject hairchange;
	public GameObject lipChange;
	public GameObject eyelinerchange;
	public GameObject eyeshadechange;
	public GameObject DressChange;
	public GameObject eyeballchange;
	public GameObject CrownChange;
	public GameObject bouqetChange;
	public GameObject veilChange;
	public GameObject ShoesChange;
    public GameObject eyeshadowChange;
    public GameObject eyeshadChange;
    // BOy

    public Sprite[] Boyhair;
	public Sprite[] boyFlower;
	public Sprite[] shirtArry;
	public Sprite[] pentArry;
	public Sprite[] boyShoes;
	public Sprite[] frontGown;
	public Sprite[] backGown;
    public Sprite[] veilArry;
    public Sprite[] boyEyeBallArry;
    public GameObject boyEyeBallChange;
    public Sprite[] Tie;
	public GameObject BoyhairChange;
	public GameObject boyFlowerChange;
	public GameObject shirtChange;
	public GameObject pentChange;
	public GameObject boyShoesChange;
	public GameObject TieChange;
	public Sprite defoultHair;

    public UITextTypeWriter popupTextLabel;
    public string startPopupText;
    public GameObject startScreen;
    public GameObject lastParticle;


    /// <summary>
    /// Each saved index must lie within its sprite array. A key that was never saved reads as 0 and
    /// shows that array's first element.
    /// </summary>
    private void Start()
	{
        startScreen.SetActive(true);
        Invoke("StartTextType", 0.3f);
        // Unlike DressUpScript, where lipstick is a GameObject array, these arrays hold Sprites
        // directly, so each saved index picks the sprite itself.
        lipChange.GetComponent<Image>().sprite = lipstick[PlayerPrefs.GetInt("LipStick")];
        veilChange.GetComponent<Image>().sprite = veilArry[PlayerPrefs.GetInt("Veil")];
        eyeballchange.GetComponent<Image>().sprite = eyeballArry[PlayerPrefs.GetInt("EyeBall")];
        CrownChange.GetComponent<Image>().sprite = CrownArry[PlayerPrefs.GetInt("GirlCrown")];
      eyeshadowChange.GetComponent<Image>().sprite = eyeshadow[PlayerPrefs.GetInt("Blush")];
        DressChange.GetComponent<Image>().sprite = Dress[PlayerPrefs.GetInt("Dress")];
		ShoesChange.GetComponent<Image>().sprite = Shoes[PlayerPrefs.GetInt("Shoes")];
		facepowderchange.GetComponent<Image>().sprite = facepowder[PlayerPrefs.GetInt("powder")];
		hairchange.GetComponent<Image>().sprite = hairs[PlayerPrefs.GetInt("GirlHair")];

		//Boy

		pentChange.GetComponent<Image>().sprite = pentArry[PlayerPrefs.GetInt("BoyPent")];
		// The groom's hair is read from the Boyhair array under the "boyHair" key, which the
		// dress-up screen also uses for the groom.
		BoyhairChange.GetComponent<Image>().sprite = Boyhair[PlayerPrefs.GetInt("boyHair")];
        boyEyeBallChange.GetComponent<Image>().sprite = boyEyeBallArry[PlayerPrefs.GetInt("boyEyeBall")];
        shirtChange.GetComponent<Image>().sprite = shirtArry[PlayerPrefs.GetInt("BoyShirt")];
		boyShoesChange.GetComponent<Image>().sprite = boyShoes[PlayerPrefs.GetInt("BoyShoes")];
		boyFlowerChange.GetComponent<Image>().sprite = boyFlower[PlayerPrefs.GetInt("BoyFlower")];
		TieChange.GetComponent<Image>().sprite = Tie[PlayerPrefs.GetInt("Tie")];
		  bouqetChange.GetComponent<Image>().sprite = bouqet[PlayerPrefs.GetInt("Bouqet")];

        GameManager.Instance.googleAnalytics.LogScreen ("LastScene");
	}

    /// <summary>
    /// Timing: typing starts at 0.3 s, the fade starts at 5.8 s, and at 6.8 s hide shows the
    /// closing particle.
    /// </summary>
    private void StartTextType()
    {
        popupTextLabel.StartTyping(startPopupText);

        Invoke("HideStartText", 5.5f);
    }

    /// <summary>
    /// The first two children are switched off at once, while the alpha fade on the screen plays
    /// for the 1 s before hide runs.
    /// </summary>
    private void HideStartText()
    {
        startScreen.GetComponent<TransitionAlpha>().playForward();
        startScreen.transform.GetChild(0).gameObject.SetActive(false);
        startScreen.transform.GetChild(1).gameObject.SetActive(false);

        Invoke("hide", 1);
    }

    /// <summary>
    /// The thank-you sound plays only after the intro screen is gone, together with the closing
    /// particle.
    /// </summary>
    private void hide()
    {
        startScreen.SetActive(false);
        lastParticle.SetActive(true);
        SoundManager.Instance.Thankx();
    }


    /// <summary>
    /// Shows the blank image for 0.1 s as a flash, alongside the camera sound.
    /// </summary>
    public void CameraBtnClick()
	{
		SoundManager.Instance.CameraClick ();
		blankimage.SetActive (true);
		Invoke ("hideBlankImage", 0.1f);
	}

	void hideBlankImage ()
	{
		blankimage.SetActive (false);
	}

	/// <summary>
	/// Pops menus back to the main menu before the interstitial is requested.
	/// </summary>
	public void HomeButton()
	{
		SoundManager.Instance.Play_OneShot ();
		MenuManager.Instance.PopMenuToState(GameManager.GameState.MainMenu); 
		ConsoliAds.Instance.ShowInterstitial(3);
		// These GameManager counters are zeroed here so the next round starts counting from zero.
		GameManager.Instance.eyehaircount = 0;
		GameManager.Instance.pimplecount = 0;
		GameManager.Instance.cucumbercount = 0;
		GameManager.Instance.darkcircle = 0;
		GameManager.Instance.splashcount = 0;
		GameManager.Instance.cubeCount = 0;
		GameManager.Instance.leafCount = 0;
		GameManager.Instance.stickCount = 0;
	}

}
