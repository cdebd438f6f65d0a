/*
 * Checks the main menu, map, loading and level-complete flow from the main menu that the Scene
 * base opens before each test. Screens are reached either through button commands sent with Do or
 * by pushing a state on MenuManager directly; Player.Frame then lets the pushed menu run its start
 * code. The tests assert on GameManager's current state, on stored GameStats strings, and on lines
 * that the game and the stubs write to Log, such as screen analytics, interstitials, sounds and
 * opened addresses. Timing boundaries are pinned with paired waits just before and just after the
 * expected switch.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NavigationTests : Scene
{
	[Fact]
	public void MainMenuSetsMusicAndMutesBothSourcesOnlyWhenSoundIsStoredOff()
	{
		// Straight after startup the music plays at 0.4 and neither source is muted.
		SoundManager sound = SoundManager.Instance;
		Assert.Equal(0.4f, sound.BGM.volume);
		Assert.False(sound.BGM.mute || sound.oneshot.mute);
		Assert.Contains("ConsoliAds: screen MainMenu", Log);

		// IsSoundOn is a string; pushing the main menu again reads it, and only "False" mutes both
		// the music and one-shot sources.
		Game.gameStats.IsSoundOn = "False";
		MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
		Player.Frame();
		Assert.True(sound.BGM.mute && sound.oneshot.mute);

		Game.gameStats.IsSoundOn = "True";
		MenuManager.Instance.PushMenu(GameManager.GameState.MainMenu);
		Player.Frame();
		Assert.False(sound.BGM.mute || sound.oneshot.mute);
	}

	[Fact]
	public void PlayOpensTheMapAfterTheStartSound()
	{
		// The start sound plays at once, and the map replaces the main menu between 1.4 and 1.5
		// seconds.
		Do("OnPlayButtonClicked");
		Assert.Contains("plays once letsStart", Log);
		Do("wait 1.4");
		Assert.Equal(GameManager.GameState.MainMenu, State);
		Do("wait 0.1");
		Assert.Equal(GameManager.GameState.MapScreen, State);
	}

	[Fact]
	public void SoundButtonTogglesTheListenerAndTheIcons()
	{
		MainView menu = Top<MainView>();
		// Each press flips AudioListener.volume between 1 and 0 and swaps the on and off icons;
		// the Scene base resets it to 1 first.
		Do("SoundOnBtnCallBack");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(menu.musicOff.activeSelf);
		Assert.False(menu.musicOn.activeSelf);
		Do("SoundOnBtnCallBack");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(menu.musicOff.activeSelf);
		Assert.True(menu.musicOn.activeSelf);
	}

	[Fact]
	public void EscapeScalesTheQuitPopupInAndItsButtonsCloseOrQuit()
	{
		Transform popup = Top<MainView>().quitPopup.transform;
		// The popup starts at scale zero so its scale-in can be measured: about half size (0.4 to
		// 0.6) at 0.24 seconds, and full size by 0.54.
		popup.localScale = Vector3.zero;
		Do("key Escape", "wait 0.24");
		Assert.InRange(popup.localScale.x, 0.4f, 0.6f);
		Do("wait 0.3");
		Assert.Equal(Vector3.one, popup.localScale);

		// No puts the scale straight back to zero, without a tween.
		Do("OnQuitNoButtonClicked");
		Assert.Equal(Vector3.zero, popup.localScale);

		Game.gameStats.AdsRemoved = "True";
		// The prefs file is deleted first, so finding AdsRemoved in it proves Yes saved the prefs
		// before quitting.
		File.Delete("PlayerPrefs.txt");
		Do("OnQuitYesButtonClicked");
		Assert.True(Player.hasQuit);
		Assert.Contains("AdsRemoved", File.ReadAllText("PlayerPrefs.txt"));
	}

	[Fact]
	public void RateAndMoreFunOpenTheirAddresses()
	{
		// Rate and more-fun are pressed on the main menu, then rate again on the map after it
		// opens at 1.5 seconds; the three addresses asserted below are logged by the OpenURL stub.
		Do("OnRateUsButtonClicked", "OnMoreFunButtonClicked", "OnPlayButtonClicked", "wait 1.5", "RateUsBtnCallBack");
		Assert.Contains("OpenURL market://details?id=com.samplestudio.wedding.bridal.dressup.salon", Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.dressupgame", Log);
	}

	[Fact]
	public void MapShowsTheFirstInterstitialOnceAndOpensUnlockedLevels()
	{
		Game.gameStats.IsLevel3locked = "False";
		Do("OnPlayButtonClicked", "wait 1.5");
		// The first map visit logs the MapScreenMainScreen interstitial and the map screen
		// analytics.
		Assert.Contains("ConsoliAds: interstitial for scene " + GameManager.InterstitialTypes.MapScreenMainScreen, Log);
		Assert.Contains("Analytics: screen MapScreen", Log);
		MapScreen map = Top<MapScreen>();
		Do("wait 0.5");
		// The lock states are read 0.5 seconds after the map opens, with level 3 stored as
		// unlocked.
		Assert.True(map.locks[0].gameObject.activeSelf);
		Assert.False(map.locks[1].gameObject.activeSelf);
		Assert.Equal(Vector3.one, map.levels[2].transform.localScale);
		Assert.True(map.locks[2].gameObject.activeSelf);

		// Entering the map a second time logs the MapScreenOuterScreen interstitial instead.
		MenuManager.Instance.PushMenu(GameManager.GameState.MapScreen);
		Player.Frame();
		Assert.Contains("ConsoliAds: interstitial for scene " + GameManager.InterstitialTypes.MapScreenOuterScreen, Log);
	}

	[Fact]
	public void MapShowsNoInterstitialOnceAdsAreRemoved()
	{
		// With AdsRemoved set to "True" the map still opens, but no interstitial of any kind is
		// logged.
		Game.gameStats.AdsRemoved = "True";
		Do("OnPlayButtonClicked", "wait 1.5");
		Assert.Equal(GameManager.GameState.MapScreen, State);
		Assert.DoesNotContain("interstitial", Log);
	}

	[Fact]
	public void LevelButtonsOpenLoadingForLevelOneAndUnlockedLevelsOnly()
	{
		// A locked level 4 leaves the map showing, yet currentLevelNumber already records 4.
		Do("OnPlayButtonClicked", "wait 1.5", "LevelBtnCallBack 4");
		Assert.Equal(GameManager.GameState.MapScreen, State);
		Assert.Equal(4, Game.currentLevelNumber);
		// Level 1 opens Loading without any unlock; after popping back to the map and storing
		// level 4 as unlocked, level 4 opens it too.
		Do("LevelBtnCallBack 1");
		Assert.Equal(GameManager.GameState.Loading, State);
		MenuManager.Instance.PopMenuToState(GameManager.GameState.MapScreen);
		Game.gameStats.IsLevel4locked = "False";
		Do("LevelBtnCallBack 4");
		Assert.Equal(GameManager.GameState.Loading, State);
	}

	[Theory]
	[InlineData(1, GameManager.GameState.CakeDecoration)]
	[InlineData(2, GameManager.GameState.MAKEUPMODE)]
	[InlineData(3, GameManager.GameState.DRESSMODE)]
	[InlineData(4, GameManager.GameState.BoyCleaning)]
	[InlineData(5, GameManager.GameState.BoyDressUp)]
	[InlineData(6, GameManager.GameState.ENDSCENE)]
	[InlineData(9, GameManager.GameState.Loading)]
	public void LoadingOpensTheLevelsScreenAfterItsDelay(int level, GameManager.GameState screen)
	{
		// Loading switches between 3.28 and 3.32 seconds to the level's screen. Level 9 has no
		// screen, so it stays on Loading.
		Game.currentLevelNumber = level;
		MenuManager.Instance.PushMenu(GameManager.GameState.Loading);
		Do("wait 3.28");
		Assert.Equal(GameManager.GameState.Loading, State);
		Do("wait 0.04");
		Assert.Equal(screen, State);
	}

	[Fact]
	public void LevelCompleteGoesHomeReplaysTheSameScreenOrOpensTheMap()
	{
		OpenLevel(3);
		DressUpScript dressUp = Top<DressUpScript>();
		// Replay keeps the same DressUpScript instance in dress mode and sets these five counters
		// from 2 back to 0.
		Game.pimplecount = Game.darkcircle = Game.splashcount = Game.leafCount = Game.stickCount = 2;
		Do("OnNextLevelFromGirlDressUp", "ReplyBtnCallBack");
		Assert.Same(dressUp, Top<DressUpScript>());
		Assert.Equal(GameManager.GameState.DRESSMODE, State);
		Assert.Equal(0, Game.pimplecount + Game.darkcircle + Game.splashcount + Game.leafCount + Game.stickCount);

		// Next returns to the map, and reopening level 3 and pressing Home goes to the main menu.
		Do("OnNextLevelFromGirlDressUp", "NextBtnCallBack");
		Assert.Equal(GameManager.GameState.MapScreen, State);
		Do("LevelBtnCallBack 3", "wait 3.3", "OnNextLevelFromGirlDressUp", "HomeBtnCallBack");
		Assert.Equal(GameManager.GameState.MainMenu, State);
	}

	[Fact]
	public void EndSceneShowsTheSavedOutfitsTypesTheIntroAndGoesHome()
	{
		// The Scene base cleared the prefs, so Shoes is unset and the end scene shows Shoes[0].
		// Only the three keys set here pick other sprites.
		PlayerPrefs.SetInt("Dress", 3);
		PlayerPrefs.SetInt("BoyShirt", 7);
		PlayerPrefs.SetInt("Tie", 2);
		OpenLevel(6);
		EndScene end = Top<EndScene>();
		Assert.Same(end.Dress[3], end.DressChange.GetComponent<Image>().sprite);
		Assert.Same(end.shirtArry[7], end.shirtChange.GetComponent<Image>().sprite);
		Assert.Same(end.Tie[2], end.TieChange.GetComponent<Image>().sprite);
		Assert.Same(end.Shoes[0], end.ShoesChange.GetComponent<Image>().sprite);
		Assert.Contains("Analytics: screen LastScene", Log);

		// The intro text shows by 1.1 seconds. At 5.9 the start screen is still on but fading,
		// with alpha below 0.99 and its first child hidden; by 6.9 it is gone, the last particle
		// is on and the thanks sound has played.
		Do("wait 1.1");
		Assert.Equal(end.startPopupText, end.popupTextLabel.GetComponent<Text>().text);
		Do("wait 4.8");
		Assert.True(end.startScreen.activeSelf);
		Assert.False(end.startScreen.transform.GetChild(0).gameObject.activeSelf);
		Assert.InRange(end.startScreen.GetComponent<Image>().color.a, 0f, 0.99f);
		Assert.False(end.lastParticle.activeSelf && Log.Contains("plays once thanks"));
		Do("wait 1");
		Assert.False(end.startScreen.activeSelf);
		Assert.True(end.lastParticle.activeSelf);
		Assert.Contains("plays once thanks", Log);

		// The camera button flashes the blank image for less than 0.1 seconds.
		Do("CameraBtnClick");
		Assert.True(end.blankimage.activeSelf);
		Do("wait 0.1");
		Assert.False(end.blankimage.activeSelf);

		// Home sets all eight counters from 1 to 0, returns to the main menu and logs the scene 3
		// interstitial.
		Game.eyehaircount = Game.pimplecount = Game.cucumbercount = Game.darkcircle = 1;
		Game.splashcount = Game.cubeCount = Game.leafCount = Game.stickCount = 1;
		Do("HomeButton");
		Assert.Equal(GameManager.GameState.MainMenu, State);
		Assert.Contains("ConsoliAds: interstitial for scene 3", Log);
		Assert.Equal(0, Game.eyehaircount + Game.pimplecount + Game.cucumbercount + Game.darkcircle
			+ Game.splashcount + Game.cubeCount + Game.leafCount + Game.stickCount);
	}
}
