/*
 * Tests drive the game through named actions and frame waits, then check popup scaling, the
 * remove-ads purchase flow, store start-up, saved stats and unlock commands, item catalogues and
 * render-queue materials. They share global state: private static store fields, PlayerPrefs,
 * Game.gameStats and UnityPurchasing.approvesPurchases. Tests that change the purchase flag
 * restore it, so later tests still see declined purchases.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreAndDataTests : Scene
{
	/// <summary>
	/// Run on both the menu and the map. The popup is made inactive first, so the later activeSelf
	/// check proves the store button turned it on.
	/// </summary>
	static void StorePopupScalesInAndOut(GameObject popup)
	{
		popup.SetActive(false);
		Do("OnStoreBtnClicked");
		Assert.True(popup.activeSelf);
		Do("wait 0.5");
		Assert.Equal(Vector3.one, popup.transform.localScale);
		Do("OnCrossStoreBtnClicked", "wait 0.5");
		Assert.Equal(Vector3.zero, popup.transform.localScale);
	}

	[Fact]
	public void StorePopupScalesInAndOutOnTheMenuAndTheMap()
	{
		StorePopupScalesInAndOut(Top<MainView>().removeAdPopUp);
		// The 1.5 second wait lets the map screen load before Top<MapScreen> looks it up.
		Do("OnPlayButtonClicked", "wait 1.5");
		StorePopupScalesInAndOut(Top<MapScreen>().removeAdPopUp);
	}

	[Fact]
	public void RemoveAdsIsDeclinedUnlessATestApprovesIt()
	{
		Do("NoAdsBtnClicked");
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + InAppPurchases.SKU_PURCHASE_REMOVEADS + "', PurchaseFailureReason: PaymentDeclined", Log);
		Assert.Equal("False", Game.gameStats.AdsRemoved);

		// A purchase for any other product id must still report Complete but leave AdsRemoved at
		// "False".
		ProductDefinition other = new ProductDefinition { id = "other" };
		Assert.Equal(PurchaseProcessingResult.Complete, InAppPurchases.Instance.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = new Product { definition = other } }));
		Assert.Equal("False", Game.gameStats.AdsRemoved);

		// The finally block resets approval even if the click throws, so it cannot leak into other
		// tests.
		UnityPurchasing.approvesPurchases = true;
		try
		{
			Do("NoAdsBtnClicked");
		}
		finally
		{
			UnityPurchasing.approvesPurchases = false;
		}
		Assert.Equal("True", Game.gameStats.AdsRemoved);
		Do("OnPlayButtonClicked", "wait 1.5");
		Assert.Equal(GameManager.GameState.MapScreen, State);
		// With ads removed, going to the map must log no interstitial.
		Assert.DoesNotContain("interstitial", Log);
	}

	[Fact]
	public void StoreInitializesOnceAndRefusesWhatItCannotDo()
	{
		// Clearing these private static fields puts the store back in its uninitialized state, so
		// the purchase below must fail.
		foreach (string name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
		{
			typeof(InAppPurchases).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		InAppPurchases.Instance.purchaseRemoveAds();
		Assert.Contains("BuyProductID FAIL. Not initialized.", Log);
		// Two store components are added, yet after one frame the log must hold exactly one
		// successful initialization.
		new GameObject("Store").AddComponent<InAppPurchases>();
		new GameObject("Store").AddComponent<InAppPurchases>();
		Player.Frame();
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "OnInitialized: PASS"));
		InAppPurchases.Instance.RestorePurchases();
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Log);
	}

	[Fact]
	public void GameStatsStoreTheirDefaultsOnFirstReadAndKeepWhatIsSet()
	{
		GameStats stats = Game.gameStats;
		PlayerPrefs.DeleteAll();
		// Each declared public property starts with no saved key. The first read returns its
		// default and saves it: "False" for AdsRemoved and any name containing Timer, "True" for
		// all others. A later set must read back unchanged.
		foreach (PropertyInfo flag in typeof(GameStats).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			bool off = flag.Name.Contains("Timer") || flag.Name == "AdsRemoved";
			Assert.False(PlayerPrefs.HasKey(flag.Name));
			Assert.Equal(off ? "False" : "True", flag.GetValue(stats));
			Assert.True(PlayerPrefs.HasKey(flag.Name));
			flag.SetValue(stats, "Set");
			Assert.Equal("Set", flag.GetValue(stats));
		}

		PlayerPrefs.DeleteAll();
		Do("GameStats.UnlockEverything");
		// UnlockEverything unlocks levels 2 to 6 but leaves level 7 locked.
		Assert.Equal(new[] { "False", "False", "False", "False", "False", "True" },
			new[] { stats.IsLevel2locked, stats.IsLevel3locked, stats.IsLevel4locked, stats.IsLevel5locked, stats.IsLevel6locked, stats.IsLevel7locked });
		foreach (string decoration in new[] { "Teddy", "HikingBag", "Xray", "DatePurse", "Basket" })
		{
			Assert.Equal("True", PlayerPrefs.GetString(decoration));
		}

		PlayerPrefs.DeleteAll();
		Do("GameStats.UnlockAllDecorations");
		// Unlocking decorations alone leaves the levels locked.
		Assert.Equal("True", stats.IsLevel2locked);
		Assert.Equal("True", PlayerPrefs.GetString("Basket"));
		Do("GameStats.UnlockAllLevels", "OnPlayButtonClicked", "wait 1.5");
		MapScreen map = Top<MapScreen>();
		// After UnlockAllLevels, the map hides its first five lock objects.
		Assert.DoesNotContain(map.locks[..5], l => l.gameObject.activeSelf);
	}

	[Fact]
	public void CataloguesCountIdsFromOneAndAreNewEachCall()
	{
		ArrayList[] lists = { DataProvider.GetCharactersDataList(), DataProvider.GetHatsDataList(), DataProvider.GetGlassesDataList(), DataProvider.GetBeardStylesDataList() };
		Assert.Equal(new[] { 4, 9, 9, 14 }, System.Array.ConvertAll(lists, l => l.Count));
		foreach (ArrayList list in lists)
		{
			for (int i = 0; i < list.Count; i++)
			{
				BaseItem item = (BaseItem)list[i];
				// Ids count from one, so the item at index 2 must have id "3". Its name is the
				// lowercased type, an underscore, then the id.
				Assert.Equal((i + 1).ToString(), item.id);
				Assert.Equal(item.type.ToLowerInvariant() + "_" + item.id, item.name);
			}
		}
		// Clearing a returned list leaves the next call's count at 9, so each call builds a fresh
		// list.
		lists[1].Clear();
		Assert.Equal(9, DataProvider.GetHatsDataList().Count);
	}

	[Fact]
	public void RenderQueueCopiesTheMaterialOnceAndDestroysTheCopy()
	{
		GameObject sparkle = new GameObject("Sparkle");
		Renderer renderer = sparkle.AddComponent<Renderer>();
		Material shared = renderer.sharedMaterial = new Material();
		SetRenderQueue order = sparkle.AddComponent<SetRenderQueue>();
		order.renderQueue = 3100;
		Player.Frame();
		// Once the queue has been applied, renderer.material is a copy, and the shared material
		// stays untouched.
		Material copy = renderer.material;
		Assert.NotSame(shared, copy);
		Assert.Equal(3100, copy.renderQueue);
		order.renderQueue = 3200;
		Player.Frame();
		// A second frame updates that same copy rather than making another one.
		Assert.Same(copy, renderer.material);
		Assert.Equal(3200, copy.renderQueue);
		Object.Destroy(sparkle);
		// Unity's == null reports a destroyed object as null. Destroying the object takes the copy
		// with it, but the shared material survives.
		Assert.True(copy == null);
		Assert.False(shared == null);
	}
}
