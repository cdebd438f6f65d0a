/*
 * Sells one non-consumable remove-ads product through Unity Purchasing and records a completed
 * purchase in the game stats. Start asks Unity Purchasing to initialize, and Unity Purchasing
 * reports back through OnInitialized or OnInitializeFailed. OnInitialized keeps the controller and
 * extension provider in static fields, and IsInitialized requires both before any buy or restore
 * goes ahead. purchaseRemoveAds goes through BuyProductID, which starts an asynchronous purchase.
 * The store then reports the outcome through ProcessPurchase or OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchases : MonoBehaviour, IStoreListener
{
	private static InAppPurchases instance;
	/// <summary>
	/// Finds an InAppPurchases in the scene on first use and caches it. It returns null if the
	/// scene has none.
	/// </summary>
	public static InAppPurchases Instance
	{
		get
		{
			if (instance == null)
			{ instance = FindObjectOfType(typeof(InAppPurchases)) as InAppPurchases; }
			return instance;
		}
	}

	public static string SKU_PURCHASE_REMOVEADS = "com.rallenor.wedding.bridal.dressup.salon.removeads";




	/// <summary>
	/// These fields are static, so a second instance's Start finds them already set and skips
	/// initialization.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	void Start()
	{
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	public void InitializePurchasing()
	{
		if (IsInitialized())
		{
			return;
		}

		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct(SKU_PURCHASE_REMOVEADS, ProductType.NonConsumable);
		
		// Initialize returns at once. Its result arrives later through OnInitialized or
		// OnInitializeFailed on this listener.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}

	/// <summary>
	/// Returning Complete tells the store the purchase is finished. Other product IDs also get
	/// Complete, but they change nothing. The flag is saved as the string "True", the same string
	/// form that gameStats uses for its other flags.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_REMOVEADS, StringComparison.Ordinal))
		{
            GameManager.Instance.gameStats.AdsRemoved = "True";
			Debug.Log(SKU_PURCHASE_REMOVEADS + " Purchased Successfully.");
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}

	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			// An unknown ID gives null here, so it takes the failure branch below.
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}


	public void purchaseAllDecoration()
	{
	}

	public void purchaseRemoveAds()
	{
		BuyProductID(SKU_PURCHASE_REMOVEADS);
	}

	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

			// The callback result only says whether the store accepted the restore request. Any
			// restored items arrive afterwards through ProcessPurchase.
			apple.RestoreTransactions((bool result) => {
																	// Return a flag indicating wether the store accepted the refresh request.
																	Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                                                                 }
															  );
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}
}
