/*
 * Drives the bride and groom dress-up screens through the Scene base, which resets player prefs
 * and opens the main menu before each test. Each test first saves picks in PlayerPrefs or opens a
 * level with OpenLevel, then issues commands and timed waits with Do. It then checks the chosen
 * sprites by reference, the tick and button states and the saved keys. Level 3 opens the bride's
 * screen and level 5 the groom's, and both show as a DressUpScript. The last test follows the
 * saved picks through levels 3, 5 and 6 to the end scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests : Scene
{
	/// <summary>
	/// Returns the sprite an item's Image shows, so picks can be compared with Assert.Same against
	/// the array entry that should have been copied.
	/// </summary>
	static Sprite SpriteOf(GameObject item)
	{
		return item.GetComponent<Image>().sprite;
	}

	[Fact]
	public void BrideStartsWithTheSavedMakeupAndTheBarSlidesInAfterTheIntro()
	{
		// The sprite is set on the lipstick object in the menu held by MenuManager before the
		// level opens. Saving LipStick as 2 must then make the opened screen show this very sprite
		// on lipChange.
		DressUpScript prefab = (DressUpScript)Array.Find(MenuManager.Instance.menus, m => m.state == GameManager.GameState.DRESSMODE);
		Sprite lipstick = prefab.lipstick[2].GetComponent<Image>().sprite = new Sprite();
		PlayerPrefs.SetInt("LipStick", 2);
		PlayerPrefs.SetInt("EyeBall", 4);
		PlayerPrefs.SetInt("GirlHair", 6);
		PlayerPrefs.SetInt("jewlary", 8);
		OpenLevel(3);
		DressUpScript dress = Top<DressUpScript>();
		Assert.Same(lipstick, SpriteOf(dress.lipChange));
		Assert.Same(dress.eyeballArry[4], SpriteOf(dress.eyeballchange));
		Assert.Same(dress.hairarry[6], SpriteOf(dress.hairchange));
		Assert.Same(dress.jewlaryArry[8], SpriteOf(dress.jewlarychange));
		Assert.Contains("ConsoliAds: screen DressUp", Log);
		// The intro ends between 8.4 and 8.6 seconds after opening. At 8.4 the start popup text is
		// shown and the main bar is still off, by 8.6 the bar is on and the start screen off, and
		// 0.5 later the bar rests at local zero.
		Do("wait 8.4");
		Assert.Equal(dress.startPopupText, dress.popupTextLabel.GetComponent<Text>().text);
		Assert.False(dress.mainbar.activeSelf);
		Do("wait 0.2");
		Assert.True(dress.mainbar.activeSelf);
		Assert.False(dress.startScreen.activeSelf);
		Do("wait 0.5");
		Assert.Equal(Vector3.zero, dress.mainbar.transform.localPosition);
	}

	[Fact]
	public void GroomStartsWithTheSavedHairAndEyesAndAShorterIntro()
	{
		PlayerPrefs.SetInt("boyHair", 3);
		PlayerPrefs.SetInt("boyEyeBall", 5);
		OpenLevel(5);
		DressUpScript dress = Top<DressUpScript>();
		Assert.Same(dress.hairarry[3], SpriteOf(dress.boyHairChange));
		Assert.Same(dress.eyeballArry[5], SpriteOf(dress.eyeballchange));
		// The groom's intro ends between 6.0 and 6.2 seconds, 2.4 seconds sooner than the bride's.
		Do("wait 6.0");
		Assert.False(dress.mainbar.activeSelf);
		Do("wait 0.2");
		Assert.True(dress.mainbar.activeSelf);
	}

	[Fact]
	public void SelectBarShowsOnlyThatBar()
	{
		OpenLevel(3);
		DressUpScript dress = Top<DressUpScript>();
		// Picking bar 2 and then bar 4 leaves only bar 4 showing, and DressBar keeps the last
		// pick, 4.
		Do("SelectBar 2", "SelectBar 4");
		Assert.Equal(4, PlayerPrefs.GetInt("DressBar"));
		for (int i = 0; i < dress.Bars.Length; i++)
		{
			Assert.Equal(i == 4, dress.Bars[i].activeSelf);
		}

		// After the tick button, bar 4 is still on at 0.48 seconds and off by 0.52, parked at y
		// -1000 with the main bar back.
		Do("sidebartickBtn", "wait 0.48");
		Assert.True(dress.Bars[4].activeSelf);
		Do("wait 0.04");
		Assert.False(dress.Bars[4].activeSelf);
		Assert.True(dress.mainbar.activeSelf);
		Assert.Equal(new Vector3(0, -1000, 0), dress.Bars[4].transform.localPosition);
	}

	[Fact]
	public void BridePicksAreSavedTickedAndUnlockTheCameraThenLevelFour()
	{
		OpenLevel(3);
		DressUpScript dress = Top<DressUpScript>();
		// Every tick and the camera button are switched off first, so the asserts show the picks
		// turning them on.
		GameObject[] ticks = { dress.girldressTick, dress.girlCrownTick, dress.girlShoesTick, dress.girlFlowerTick, dress.girlVielTick, dress.cameraButton };
		foreach (GameObject tick in ticks)
		{
			tick.SetActive(false);
		}
		// After four of the five bride picks the camera button stays off; only the veil, the fifth
		// pick, turns it on.
		Do("SelectDress 2", "SelectBag 1", "SelectShoes 3", "Selectbouquet 4");
		Assert.True(dress.girldressTick.activeSelf && dress.girlCrownTick.activeSelf && dress.girlShoesTick.activeSelf && dress.girlFlowerTick.activeSelf);
		Assert.False(dress.cameraButton.activeSelf);
		Assert.True(dress.maintopdress.activeSelf);
		Do("wait 0.5");
		Assert.False(dress.maintopdress.activeSelf || dress.mainbottomdress.activeSelf);
		Do("SelectVeil 5");
		Assert.True(dress.girlVielTick.activeSelf && dress.cameraButton.activeSelf);
		// SelectBag saves under the GirlCrown key and lights the crown tick, and Selectbouquet
		// saves under Bouqet; the keys are spelt as the game reads them.
		Assert.Equal(new[] { 2, 1, 3, 4, 5 }, Array.ConvertAll(new[] { "Dress", "GirlCrown", "Shoes", "Bouqet", "Veil" }, PlayerPrefs.GetInt));
		Assert.Same(dress.Dress[2], SpriteOf(dress.DressChange));
		Assert.Same(dress.BagArray[1], SpriteOf(dress.BagChange));
		Assert.Same(dress.shoes[3], SpriteOf(dress.ShoesChange));
		Assert.Same(dress.bouquestArry[4], SpriteOf(dress.bouquestChange));
		Assert.Same(dress.vielSprite[5], SpriteOf(dress.vielchange));

		Do("OnNextLevelFromGirlDressUp");
		Assert.Equal("False", Game.gameStats.IsLevel4locked);
		Assert.Equal(GameManager.GameState.LevelCompletePopUp, State);
	}

	[Fact]
	public void GroomPicksAreSavedTickedAndUnlockTheCameraThenLevelSix()
	{
		OpenLevel(5);
		DressUpScript dress = Top<DressUpScript>();
		dress.cameraButton.SetActive(false);
		// The flower button is disabled first to show that picking a shirt enables it.
		dress.flowerBtn.GetComponent<Button>().enabled = false;
		Do("SelectShirt 1");
		Assert.True(dress.flowerBtn.GetComponent<Button>().enabled);
		Do("SelectPent 2", "SelectHair 3", "SelectBoyShoes 4");
		Assert.False(dress.cameraButton.activeSelf);
		// The fifth groom pick turns the camera on. SelectHair saves under Tie, and SelectBread
		// saves under BoyFlower and shows breadArry.
		Do("SelectBread 5");
		Assert.True(dress.boyShirtTick.activeSelf && dress.boyPentTick.activeSelf && dress.boyTieTick.activeSelf && dress.boyShoesTick.activeSelf && dress.boyFloweTick.activeSelf);
		Assert.True(dress.cameraButton.activeSelf);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Array.ConvertAll(new[] { "BoyShirt", "BoyPent", "Tie", "BoyShoes", "BoyFlower" }, PlayerPrefs.GetInt));
		Assert.Same(dress.hair[3], SpriteOf(dress.hairchange));
		Assert.Same(dress.breadArry[5], SpriteOf(dress.breadChange));

		// ReSetHair puts defoultHair back, and ReSetBread hides the bread image instead of picking
		// a sprite.
		Do("ReSetHair", "ReSetBread");
		Assert.Same(dress.defoultHair, SpriteOf(dress.hairchange));
		Assert.False(dress.breadChange.activeSelf);
		Do("OnNextLevelFromBoyDressUp");
		Assert.Equal("False", Game.gameStats.IsLevel6locked);
		Assert.Equal(GameManager.GameState.LevelCompletePopUp, State);
	}

	[Fact]
	public void WatchedVideoUnlocksTheItemOnlyWhileTheScreenShows()
	{
		OpenLevel(3);
		GameObject itemLock = new GameObject("ItemLock");
		// The command names the lock object, and a watched rewarded video for scene 2 hides it at
		// once.
		Do("SubItemLockButton ItemLock");
		Assert.Contains("ConsoliAds: rewarded video for scene 2", Log);
		Assert.False(itemLock.activeSelf);

		itemLock.SetActive(true);
		// Once the screen has been left, a finished rewarded video no longer hides the lock.
		Do("OnNextLevelFromGirlDressUp");
		ConsoliAds.Instance.ShowRewardedVideo(2);
		Assert.True(itemLock.activeSelf);

		// Back on the screen, the interstitial lock hides the lock by 0.28 seconds, but the scene
		// 0 interstitial is logged only between 0.28 and 0.32.
		Do("ReplyBtnCallBack", "showIntertitialLock ItemLock", "wait 0.28");
		Assert.False(itemLock.activeSelf);
		Assert.DoesNotContain("interstitial for scene 0", Log);
		Do("wait 0.04");
		Assert.Contains("interstitial for scene 0", Log);
	}

	[Fact]
	public void SavedPicksReachTheEndScene()
	{
		OpenLevel(3);
		// The bride's picks go from level 3 to level 5 and then the groom's to level 6. Each
		// level-complete Next returns to the map, and 3.3 seconds covers the loading delay.
		Do("SelectDress 6", "SelectShoes 7", "OnNextLevelFromGirlDressUp", "NextBtnCallBack", "LevelBtnCallBack 5", "wait 3.3");
		Do("SelectPent 8", "SelectBread 9", "OnNextLevelFromBoyDressUp", "NextBtnCallBack", "LevelBtnCallBack 6", "wait 3.3");
		EndScene end = Top<EndScene>();
		Assert.Same(end.Dress[6], SpriteOf(end.DressChange));
		Assert.Same(end.Shoes[7], SpriteOf(end.ShoesChange));
		Assert.Same(end.pentArry[8], SpriteOf(end.pentChange));
		Assert.Same(end.boyFlower[9], SpriteOf(end.boyFlowerChange));
	}
}
