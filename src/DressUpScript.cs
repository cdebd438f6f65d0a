/*
 * Runs the bride or groom dress-up screen, chosen by GameManager's current state. Start restores
 * the makeup, eye and hair picks saved in PlayerPrefs, then an intro text types, fades out and
 * gives way to the main bar. Buttons call SelectBar to slide in one item bar, and each Select
 * method swaps a sprite on the character, saves its index to PlayerPrefs for EndScene to read, and
 * sets a picked flag. Update polls those flags every frame, lighting per-category ticks and, once
 * all five categories of the current character are picked, the camera button. Rewarded-video
 * completion hides the lock button that SubItemLockButton last stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressUpScript : BaseMenu {
	/// <summary>
	/// Item bars indexed by the number SelectBar saves under "DressBar"; only the chosen one is
	/// left active.
	/// </summary>
	public GameObject[] Bars;
	public GameObject[] eyeshadowschange;
	public GameObject[] dressChild;
	public GameObject defoultDress;
	public GameObject WhiteImage;

	public GameObject charater;
	public GameObject bg;
	public GameObject mainbar;
	public GameObject sadface;
	public GameObject maintopdress;
	public GameObject mainbottomdress;
	public GameObject eyeshadowChange;
	public GameObject eyeshadChange;
	public GameObject eyeballchange;
	public GameObject boyHairChange;
	public GameObject hairchange;
	public GameObject jewlarychange;
	public GameObject[] Blush;
	public GameObject[] lipstick;
	public GameObject[] eyeliner;
	public GameObject[] jewlary;
	public GameObject blushChange;
	public GameObject eyeBrow;
	public GameObject lipChange;
	
	public GameObject DressChange;
	public GameObject bouquestChange;
	public GameObject BagChange;
	public GameObject ShoesChange;
	public GameObject neckleschange;
	public Sprite[] smileface;
	public Sprite[] bouquestArry;
	public Sprite[] Dress;
	public Sprite[] Bag;
	public Sprite[] BagArray;
	public Sprite[] shoes;
	public Sprite[] BgArray;
	public Sprite[] eyeshadow;
	public Sprite[] eyeShadArry;
	public Sprite[] eyeBrowArry;
	public Sprite[] eyeballArry;
	public Sprite[] hairarry;
	public Sprite[] jewlaryArry;
	public GameObject vielchange;
	public Sprite[] vielSprite;

	public GameObject girldressTick;
	public GameObject girlCrownTick;
	public GameObject girlShoesTick;
	public GameObject girlFlowerTick;
	public GameObject girlVielTick;

    // BOY DRESS UP
    public Sprite[] hair;
	public Sprite[] breadArry;
	public Sprite[] shirtArry;
	public Sprite[] pentArry;
	public Sprite[] boyShoes;
	public Sprite defoultHair;
	public GameObject hairChange;
	public GameObject breadChange;
	public GameObject shirtChange;
	public GameObject pentChange;
	public GameObject boyShoesChange;
	public GameObject flowerBtn;
	public GameObject frame;
	public GameObject tray;
	public GameObject cameraButton;
	public GameObject jewlarynextBtn;
	public GameObject homeBtn;

	public  GameObject[] sideBar;
	
	private int cameraButtonActive;
	private int nextButtonForjewly;

	/// <summary>
	/// Bride category flags, set only by the Select methods and never cleared, so a tick or the
	/// camera button stays on once shown.
	/// </summary>
	private bool girlDressPicked;
	private bool girlCrownPicked;
	private bool girlShoesPicked;
	private bool girlFlowerPicked;
	private bool girlVeilPicked;

	/// <summary>
	/// Groom category flags; like the bride's, they are only ever set to true.
	/// </summary>
	private bool boyShirtPicked;
	private bool boyPentPicked;
	private bool boyTiePicked;
	private bool boyShoesPicked;
	private bool boyFlowerPicked;

	public GameObject boyShirtTick;
	public GameObject boyPentTick;
	public GameObject boyTieTick;
	public GameObject boyShoesTick;
	public GameObject boyFloweTick;

	public GameObject homeButton;
	private bool lastCamera;
	public GameObject mainCharacter;
	public GameObject mainDress;
	private bool check = false;
	private bool check2 = false;
	/// <summary>
	/// Lock button waiting for a rewarded video to finish; it stays set until the next
	/// SubItemLockButton call replaces it.
	/// </summary>
	private GameObject unlockItem;

	public UITextTypeWriter popupTextLabel;
	public string startPopupText;
	public GameObject startScreen;

	/// <summary>
	/// The start screen is shown at once and the main bar hidden until hide runs.
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run each restored slot shows
	/// element 0 of its array.
	/// </summary>
	private void Start() 
	{

		startScreen.SetActive (true);
		Invoke ("StartTextType", 0.3f);
		mainbar.SetActive (false);
		if (GameManager.Instance.currentState == GameManager.GameState.DRESSMODE) {
			// Lipstick and blush come from GameObject arrays, so the sprite is read from each
			// entry's Image rather than from a Sprite array.
			lipChange.GetComponent<Image> ().sprite = lipstick [PlayerPrefs.GetInt ("LipStick")].GetComponent<Image> ().sprite;
			eyeballchange.GetComponent<Image> ().sprite = eyeballArry [PlayerPrefs.GetInt ("EyeBall")];
			blushChange.GetComponent<Image> ().sprite = Blush[PlayerPrefs.GetInt ("powder")].GetComponent<Image> ().sprite;
			eyeshadowChange.GetComponent<Image> ().sprite = eyeshadow[PlayerPrefs.GetInt ("Blush")];
			hairchange.GetComponent<Image> ().sprite = hairarry [PlayerPrefs.GetInt ("GirlHair")];
			jewlarychange.GetComponent<Image> ().sprite = jewlaryArry [PlayerPrefs.GetInt ("jewlary")];
			ConsoliAds.Instance.LogScreen("DressUp");
		}
		// The groom restores only hair and eyeballs. His hair sprite is looked up in hairarry, the
		// same array the bride's hair uses, under its own "boyHair" key.
		if (GameManager.Instance.currentState == GameManager.GameState.BoyDressUp) {
		 boyHairChange.GetComponent<Image> ().sprite = hairarry [PlayerPrefs.GetInt ("boyHair")];
         eyeballchange.GetComponent<Image> ().sprite = eyeballArry [PlayerPrefs.GetInt ("boyEyeBall")];
		}
		GameManager.Instance.googleAnalytics.LogScreen ("DressUp");
	}

	/// <summary>
	/// Runs 0.3 s after Start. With the bride's 7.2 s wait, HideStartText runs at 7.5 s and hide at
	/// 8.5 s; the groom's 4.8 s gives 5.1 s and 6.1 s.
	/// </summary>
	private void StartTextType()
	{
		popupTextLabel.StartTyping(startPopupText);

		if (GameManager.Instance.currentState == GameManager.GameState.DRESSMODE) {
			Invoke ("HideStartText", 7.2f);
		} else {
			Invoke ("HideStartText", 4.8f);
		}
	}
	
	/// <summary>
	/// The fade starts while the screen is still active. Its first two children are switched off at
	/// once, and deactivating the whole screen waits 1 s so the alpha transition can play.
	/// </summary>
	private void HideStartText()
	{
		startScreen.GetComponent<TransitionAlpha>().playForward();
		startScreen.transform.GetChild(0).gameObject.SetActive(false);
		startScreen.transform.GetChild(1).gameObject.SetActive(false);

		Invoke("hide", 1);
	}

	/// <summary>
	/// The main bar is activated before its move transition is played, because it was hidden in
	/// Start.
	/// </summary>
	private void hide()
	{
		startScreen.SetActive(false);
		mainbar.SetActive (true);
		mainbar.GetComponent<TransitionMove> ().playForward ();
	}


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached while the
	/// screen is enabled, so a reward never reaches a disabled screen.
	/// </summary>
	void OnEnable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent += RewardAfterVideo;
	}
	
	void OnDisable() 
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardAfterVideo;
	}
	
	public void UiItemsShowSound()
	{
		SoundManager.Instance.UiitemSoundFunc();
	}

	/// <summary>
	/// The passed item is hidden at once, and the interstitial is shown 0.3 s later through showAd.
	/// </summary>
	public void showIntertitialLock(GameObject item){
		item.SetActive(false);
		Invoke("showAd", 0.3f);

	}

	/// <summary>
	/// Plays the scale transition on every child of the bar whose index is saved under "DressBar",
	/// so SelectBar must have run first.
	/// </summary>
	public void OnCompleteHairItems(){
		for (int i = 0; i < Bars [PlayerPrefs.GetInt ("DressBar")].transform.childCount; i++) {
			Bars[PlayerPrefs.GetInt("DressBar")].transform.GetChild(i).GetComponent<TransitionScale>().playForward();
		}
	}
	/// <summary>
	/// Plays the scale transition on each entry of dressChild in order.
	/// </summary>
	public void OnCompleteGirlDressItemsAnimation(){
		for (int i = 0; i < dressChild.Length; i++) {
			dressChild[i].GetComponent<TransitionScale>().playForward();
		}
	}

	void showAd(){
		ConsoliAds.Instance.ShowInterstitial(0);
	}


	/// <summary>
	/// The sender must be stored before the video is requested, because RewardAfterVideo hides
	/// whatever unlockItem holds when the completion event fires.
	/// </summary>
	public void SubItemLockButton(GameObject sender){
		unlockItem = sender;
		ConsoliAds.Instance.ShowRewardedVideo(2);
	}
	
	/// <summary>
	/// Hides the stored button, so only the most recently tapped lock is removed by a finished
	/// video.
	/// </summary>
	private void RewardAfterVideo() 
	{
		unlockItem.SetActive(false);
	}


	/// <summary>
	/// Only the branch matching the current state runs, so the bride's flags never affect the
	/// groom's camera button, and the groom's never affect the bride's.
	/// </summary>
	private void Update()
	{
		if (GameManager.Instance.currentState == GameManager.GameState.DRESSMODE) {


			// All five flags must be true. Nothing here turns the button off again, so it stays
			// visible for the rest of the screen.
			if (girlDressPicked == true && girlCrownPicked == true && girlShoesPicked == true && girlFlowerPicked == true && girlVeilPicked == true) {
				cameraButtonActive = 0;
				cameraButton.SetActive (true);
			} 
			GirlDressTickAfterAction ();


		}

		if (GameManager.Instance.currentState == GameManager.GameState.BoyDressUp) {

			if (boyShirtPicked == true && boyPentPicked == true && boyTiePicked == true && boyShoesPicked == true && boyFlowerPicked == true) {
				cameraButtonActive = 0;
				cameraButton.SetActive (true);
			} 

			BoyDressTickAfterAction ();
		}



	}


	/// <summary>
	/// Ticks are only switched on here and never off.
	/// </summary>
	void GirlDressTickAfterAction()
	{
		if (girlDressPicked == true) {
			girldressTick.SetActive(true);
		}
		if (girlCrownPicked == true) {
			girlCrownTick.SetActive(true);
		}
		if (girlShoesPicked == true) {
			girlShoesTick.SetActive(true);
		}
		if (girlFlowerPicked == true) {
			girlFlowerTick.SetActive(true);
		}
		if (girlVeilPicked == true) {
			girlVielTick.SetActive(true);
		}
	}


	/// <summary>
	/// As for the bride, the groom's ticks are only switched on here and never off.
	/// </summary>
	void BoyDressTickAfterAction()
	{
		if (boyShirtPicked == true) {
			boyShirtTick.SetActive(true);
		}
		if (boyPentPicked == true) {
			boyPentTick.SetActive(true);
		}
		if (boyTiePicked == true) {
			boyTieTick.SetActive(true);
		}
		if (boyShoesPicked == true) {
			boyShoesTick.SetActive(true);
		}
		if (boyFlowerPicked == true) {
			boyFloweTick.SetActive(true);
		}
	}

	/// <summary>
	/// For example, SelectBar(2) saves 2, hides and reverses every bar, then re-activates Bars[2]
	/// and slides it forward while the main bar slides away.
	/// </summary>
	public void SelectBar(int BarObj)
	{
		PlayerPrefs.SetInt("DressBar", BarObj);
		SoundManager.Instance.Play_OneShot ();

		// Each bar is deactivated before its reverse is played. The chosen bar is re-activated
		// right after the loop, so its forward transition starts from a clean state.
		for (int i = 0; i < Bars.Length; i++) {
			Bars [i].SetActive (false);
			Bars[i].GetComponent<TransitionMove>().playReverse();
		}
		// The index is read back from PlayerPrefs rather than from BarObj; both hold the same
		// value here.
		Bars [PlayerPrefs.GetInt ("DressBar")].SetActive (true);
		Bars[PlayerPrefs.GetInt("DressBar")].GetComponent<TransitionMove>().playForward();
		mainbar.GetComponent<TransitionMove> ().playReverse ();
		SoundManager.Instance.Sparkle_Click();

	}


	void smilefaceFunc()
	{
	}
	void SadFaceExprsion()
	{
	}

	///dress


	public void SelectDress(int DressObj)
	{
		// Swaps the default gown for the chosen full dress and marks the bride's dress category
		// picked.
		SoundManager.Instance.Play_OneShot ();
		PlayerPrefs.SetInt ("Dress", DressObj);
		defoultDress.SetActive (false);
		DressChange.SetActive (true);
		// The flags are saved as the strings "True" and "False", so readers must compare these
		// strings rather than call GetInt.
		PlayerPrefs.SetString ("fullDress", "True");
		PlayerPrefs.SetString ("topDress", "False");
		PlayerPrefs.SetString ("bottomDress", "False");

		Invoke ("smilefaceFunc", 0.002f);

		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff ();
		DressChange.GetComponent<Image> ().sprite = Dress [DressObj];
		DressChange.GetComponent<TransitionScale>().playForward();
		DressChange.GetComponent<TransitionMove> ().playForward ();
        girlDressPicked = true;
        DressChange.GetComponent<TransitionScale>().playForward();
	}

	/// <summary>
	/// Run 0.5 s after a shoe pick, it hides the separate top and bottom dress objects.
	/// </summary>
	void waitfordress()
	{
		maintopdress.SetActive (false);
		mainbottomdress.SetActive (false);
	}

	/// <summary>
	/// Despite its name and parameter, this sets the crown. It saves under "GirlCrown", which
	/// EndScene reads into CrownChange.
	/// </summary>
	public void SelectBag(int CrownObj)//Crown
	{
		SoundManager.Instance.Play_OneShot ();
		SoundManager.Instance.Feed_Back ();
		PlayerPrefs.SetInt ("GirlCrown", CrownObj);
		BagChange.SetActive (true);
		BagChange.GetComponent<Image> ().sprite = BagArray[CrownObj];
		GameManager.Instance.startParticleOff ();
		girlCrownPicked = true;
		BagChange.GetComponent<TransitionScale>().playForward();
		BagChange.GetComponent<TransitionMove> ().playForward ();

	}

	/// <summary>
	/// Marks the veil category picked; it changes the sprite without the scale or move
	/// transitions the other picks play.
	/// </summary>
	public void SelectVeil(int VeilObj)
	{
		SoundManager.Instance.Play_OneShot();
		SoundManager.Instance.Feed_Back ();
		PlayerPrefs.SetInt ("Veil", VeilObj);
		vielchange.SetActive (true);

		vielchange.GetComponent<Image>().sprite = vielSprite[VeilObj];
		GameManager.Instance.startParticleOff ();
		girlVeilPicked = true;
		

	}

	public void Selectbouquet(int bouquetObj)
	{
		SoundManager.Instance.Play_OneShot();
		SoundManager.Instance.Feed_Back ();
		PlayerPrefs.SetInt("Bouqet",bouquetObj);
		GameManager.Instance.startParticleOff ();
		bouquestChange.SetActive(true);
		girlFlowerPicked = true;
		bouquestChange.GetComponent<Image>().sprite = bouquestArry[bouquetObj];
		bouquestChange.GetComponent<TransitionScale>().playForward();
		bouquestChange.GetComponent<TransitionMove> ().playForward ();

	}

	void waitForbag()
	{

	}
	/// shoes

	public void SelectShoes(int ShoesObj)
	{
		// Besides swapping the shoes, it schedules waitfordress, so the top and bottom dress
		// objects disappear half a second after any shoe pick.
		Invoke ("smilefaceFunc", 0.002f);
		SoundManager.Instance.Play_OneShot ();
		SoundManager.Instance.Feed_Back ();
		ShoesChange.SetActive (true);
		Invoke ("waitfordress", 0.5f);
		PlayerPrefs.SetInt ("Shoes", ShoesObj);
		girlShoesPicked = true;
		ShoesChange.GetComponent<Image> ().sprite = shoes[ShoesObj];
		ShoesChange.GetComponent<TransitionScale>().playForward();
		ShoesChange.GetComponent<TransitionMove> ().playForward ();
		GameManager.Instance.startParticleOff ();



	}


	/// <summary>
	/// This picks the groom's tie: it saves "Tie" and sets boyTiePicked, and EndScene reads "Tie"
	/// into TieChange.
	/// </summary>
	public void SelectHair(int TieObj)
	{
		SoundManager.Instance.Play_OneShot ();

		PlayerPrefs.SetInt ("Tie", TieObj);
		hairchange.SetActive (true);
		boyTiePicked = true;
		hairchange.GetComponent<Image> ().sprite = hair[TieObj];
		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff ();
		hairchange.GetComponent<TransitionScale>().playForward();

	}


	/// <summary>
	/// This picks the groom's flower: it saves "BoyFlower" and sets boyFlowerPicked.
	/// </summary>
	public void SelectBread(int FlowerObj)
	{

		SoundManager.Instance.Play_OneShot ();
		PlayerPrefs.SetInt("BoyFlower",FlowerObj);
		breadChange.SetActive (true);
		boyFlowerPicked = true;
		breadChange.GetComponent<Image>().sprite = breadArry[FlowerObj];
		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff();
		breadChange.GetComponent<TransitionScale>().playForward();
	}

	/// <summary>
	/// Picks the groom's shirt and saves it under "BoyShirt".
	/// </summary>
	public void SelectShirt(int ShirtObj)
	{
		SoundManager.Instance.Play_OneShot ();
		PlayerPrefs.SetInt("BoyShirt",ShirtObj);
		shirtChange.SetActive (true);
		// Turns on flowerBtn's Button component, so that button responds to clicks once a shirt
		// has been picked.
		flowerBtn.GetComponent<Button> ().enabled = true;
		boyShirtPicked = true;
		shirtChange.GetComponent<Image> ().sprite = shirtArry[ShirtObj];
		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff();
		shirtChange.GetComponent<TransitionMove> ().playForward ();
		shirtChange.GetComponent<TransitionScale>().playForward();
	}

	/// <summary>
	/// Picks the groom's trousers and saves them under "BoyPent"; the move transition starts before
	/// the scale transition.
	/// </summary>
	public void SelectPent(int PentObj)
	{
		SoundManager.Instance.Play_OneShot ();
		PlayerPrefs.SetInt("BoyPent",PentObj);
		pentChange.SetActive (true);
		boyPentPicked = true;
		pentChange.GetComponent<Image>().sprite = pentArry[PentObj];
		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff ();
		pentChange.GetComponent<TransitionMove> ().playForward ();
		pentChange.GetComponent<TransitionScale>().playForward();
	}

	/// <summary>
	/// Picks the groom's shoes and saves them under "BoyShoes", in the same order of steps as the
	/// shirt and trousers.
	/// </summary>
	public void SelectBoyShoes(int ShoesObj)
	{
		SoundManager.Instance.Play_OneShot ();
		PlayerPrefs.SetInt("BoyShoes",ShoesObj);
		boyShoesChange.SetActive (true);
		boyShoesPicked = true;
		boyShoesChange.GetComponent<Image> ().sprite = boyShoes[ShoesObj];
		SoundManager.Instance.Feed_Back ();
		GameManager.Instance.startParticleOff ();
		boyShoesChange.GetComponent<TransitionMove> ().playForward ();
		boyShoesChange.GetComponent<TransitionScale>().playForward();

	}

	/// <summary>
	/// Marks level 4 unlocked with the string "False" in gameStats, then pushes the level-complete
	/// popup on top of this menu.
	/// </summary>
	public void OnNextLevelFromGirlDressUp()
	{
		SoundManager.Instance.Play_OneShot ();
		GameManager.Instance.gameStats.IsLevel4locked = "False";
		MenuManager.Instance.PushMenu(GameManager.GameState.LevelCompletePopUp);
	}

	/// <summary>
	/// The groom's path unlocks level 6 the same way.
	/// </summary>
	public void OnNextLevelFromBoyDressUp()
	{
		SoundManager.Instance.Play_OneShot ();
		GameManager.Instance.gameStats.IsLevel6locked = "False";
		MenuManager.Instance.PushMenu(GameManager.GameState.LevelCompletePopUp);
	}

	public void DressClick()
	{
		SoundManager.Instance.Dress_Click();
	}

	public void BagArrayClick()
	{
		
	}

	public void BagClick()
	{
		SoundManager.Instance.Feed_Back();
	}

	public void ShoesClick()
	{
	
		SoundManager.Instance.Shoes_Click();
	}

	/// <summary>
	/// Resets only the shown hair sprite and saves a "DefoulHair" flag of 1. The saved "Tie" index
	/// and boyTiePicked stay as they were.
	/// </summary>
	public void ReSetHair()
	{
		hairchange.GetComponent<Image>().sprite = defoultHair;
		PlayerPrefs.SetInt("DefoulHair",1);
	}

	/// <summary>
	/// Hides the flower object and saves "HideBread" as 1. The "BoyFlower" index and
	/// boyFlowerPicked are left unchanged.
	/// </summary>
	public void ReSetBread()
	{
		breadChange.SetActive(false);
		PlayerPrefs.SetInt("HideBread",1);

	}

	/// <summary>
	/// Slides every bar out and brings the main bar back. The bars are deactivated only later, in
	/// hideSound, so their reverse transitions can play first.
	/// </summary>
	public void sidebartickBtn(){

		for (int i = 0; i < Bars.Length; i++) {
			Bars[i].GetComponent<TransitionMove>().playReverse();
			// This is scheduled once per bar. Each run deactivates all bars, so the later runs
			// change nothing.
			Invoke("hideSound", 0.5f);
		}
		mainbar.SetActive(true);
		mainbar.GetComponent<TransitionMove>().playForward();
	}

	/// <summary>
	/// Deactivates every bar, 0.5 s after the reverse slides started in sidebartickBtn.
	/// </summary>
	void hideSound(){
		for (int i = 0; i < Bars.Length; i++) {
			Bars[i].SetActive(false);
		}

	}
		
}
