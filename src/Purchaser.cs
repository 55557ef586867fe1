/*
 * Connects the game's shop to Unity IAP. It registers the coin packs and the ad-removal product,
 * receives the store's initialization, purchase and failure callbacks, and forwards each outcome
 * to the shop slider that matches ClassShopScroll.ShopScroll.nameOpenMode. The store controller
 * and extension provider are kept in static fields, so a later Purchaser instance reuses an
 * existing connection instead of initializing again. Other code reads prices and starts restores
 * through the static ObjectPurchaser, which is set only once the store is ready. Log lines are
 * also appended to an on-screen debug Text when one is assigned.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// Set true in Start's reuse branch and in OnInitialized, and false on failure, while
	/// getIsInitialized checks the store objects themselves.
	/// </summary>
	public static bool IsInitialized = false ;
	public static bool IsInitializedFailed = false ;
	/// <summary>
	/// Static so the connection outlives this component, and Start checks it to decide between
	/// initializing and reusing.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	/// <summary>
	/// Set only when the store is ready, so a null value means callers cannot yet query prices or
	/// restore.
	/// </summary>
	public static Purchaser ObjectPurchaser ; 
	/// <summary>
	/// Generic product ids: InitializePurchasing gives the Apple App Store entry these same ids,
	/// while Google Play and Mac get separate ones.
	/// </summary>
	public static string _1000_coints = "com.renvivan.dws.1000_gold_coins" ;
	public static string _7500_coints = "com.renvivan.dws.7500_gold_coins2" ;
	public static string _20000_coints = "com.renvivan.dws.20000_gold_coins" ;
	public static string _45000_coints = "com.renvivan.dws.45000_gold_coins" ;
	public static string _100000_coints = "com.renvivan.dws.100000_gold_coins" ;
	public static string remove_ads = "remove_ads" ;

	/// <summary>
	/// Start dereferences this without a null check, so it must be assigned in the scene, while the
	/// other methods test it first.
	/// </summary>
	public Text debugText ;


	void Start()
	{
		debugText.gameObject.SetActive (ClassFlags.IsShowDebug);

		// A non-null controller means an earlier instance already connected, so Initialize is not
		// repeated and the open slider is told right away that the store is available.
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
		else
		{
			ObjectPurchaser = this;
			IsInitialized=true;

			if (ClassShopScroll.ShopScroll != null)
			{
				if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS && ClassSliderCoints.SliderCoints != null)
				{
					ClassSliderCoints.SliderCoints.purchaserHasConnected ();
				}
				if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS && ClassSliderRemoveAds.SliderRemoveAds != null)
				{
					ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected ();
				}
			}
		}
	}

	void InitializePurchasing()
	{
		if (getIsInitialized())
		{
			return;
		}

		// Each AddProduct maps one generic id to per-store ids, and purchases come back under the
		// generic id through definition.id.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.Configure<IMicrosoftConfiguration> ().useMockBillingSystem =true; 

		builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");


		// уже продается:
		builder.AddProduct(_1000_coints, ProductType.Consumable, new IDs
			{
				{ "1000_gold_coins_google", GooglePlay.Name },
				{ "1000_gold_coins_mac", MacAppStore.Name },
				{ _1000_coints, AppleAppStore.Name }
			});


		builder.AddProduct(_7500_coints, ProductType.Consumable, new IDs
			{
				{ "7500_gold_coins_google", GooglePlay.Name },
				{ "7500_gold_coins_mac", MacAppStore.Name },
				{ _7500_coints, AppleAppStore.Name }
			});

		builder.AddProduct(_20000_coints, ProductType.Consumable, new IDs
			{
				{ "20000_gold_coins_google", GooglePlay.Name },
				{ "20000_gold_coins_mac", MacAppStore.Name },
				{ _20000_coints, AppleAppStore.Name }
			});

		builder.AddProduct(_45000_coints, ProductType.Consumable, new IDs
			{
				{ "45000_gold_coins_google", GooglePlay.Name },
				{ "45000_gold_coins_mac", MacAppStore.Name },
				{ _45000_coints, AppleAppStore.Name }
			});

		builder.AddProduct(_100000_coints, ProductType.Consumable, new IDs
			{
				{ "100000_gold_coins_google", GooglePlay.Name },
				{ "100000_gold_coins_mac", MacAppStore.Name },
				{ _100000_coints, AppleAppStore.Name }
			});


		// NonConsumable, so the store keeps a receipt for it, which setIsBoughtNoAds reads once
		// the store connects.
		builder.AddProduct(remove_ads, ProductType.NonConsumable, new IDs
			{
				{ "remove_ads_google", GooglePlay.Name },
				{ "remove_ads_mac", MacAppStore.Name },
				{ remove_ads, AppleAppStore.Name }
			});


		// Asynchronous: the store answers later through OnInitialized or OnInitializeFailed on
		// this object.
		UnityPurchasing.Initialize(this, builder);
	}


	public bool getIsInitialized()
	{
		// True only after OnInitialized has stored both objects.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	/// <summary>
	/// Requires m_StoreController, so OnInitialized calls it after the assignment. A receipt on the
	/// ad-removal product stores 1 and its absence stores 0, so the saved flag follows the store on
	/// each connection.
	/// </summary>
	private void setIsBoughtNoAds()
	{
		Product product2 = m_StoreController.products.WithID (remove_ads);
	

		Debug.Log ("Purchaser setIsBoughtNoAds product='"+product2+"'");

		if (product2 != null && product2.hasReceipt) {


			Debug.Log ("---- setIsBoughtNoAds = 1");
			ClassIconSliderRemoveads.setIsBoughtRemoveAds (1);

		} else {
			ClassIconSliderRemoveads.setIsBoughtRemoveAds (0);

			Debug.Log ("---- setIsBoughtNoAds = 0");
		}

		if (product2 != null)
			Debug.Log ("---- Имя продукта: " + product2.metadata.localizedTitle + "   hasReceipt:" + product2.hasReceipt.ToString() + "' Price:" + product2.metadata.localizedPriceString + "  productId=" + remove_ads + "   receipt:'" + product2.receipt + "'");
	}



	/// <summary>
	/// Returns the store's localized price string, or an empty string when the id is unknown or not
	/// purchasable. Call it only after initialization, because m_StoreController is dereferenced.
	/// </summary>
	public string getCostProductById( string productId ) {

		Debug.Log ("getCostProductById START");

		Product product2 = m_StoreController.products.WithID (productId);

		if (product2 != null && product2.availableToPurchase) {

			string cost = product2.metadata.localizedPriceString;

			Debug.Log ("Имя продукта: " + product2.metadata.localizedTitle + "   hasReceipt:"+product2.hasReceipt.ToString()+"' Price:" + product2.metadata.localizedPriceString + "  productId="+productId+"   receipt:'"+product2.receipt+"'");
			return cost;
		}
		return "";
	}

	/// <summary>
	/// Runs the same success notifications as ProcessPurchase for the given id, without going
	/// through the store controller.
	/// </summary>
	public  void buyProductByID(string productId)
	{
		
		print ("!!! ProcessPurchase: ok!!!. Product: ="+productId);
		if (debugText != null) debugText.text += String.Format ("\n--- ProcessPurchase: OK! Product: '{0}'", productId);

		if (ClassShopScroll.ShopScroll != null)
		{
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
			{
				ClassSliderCoints.SliderCoints.purchaserBuySuxses (productId);
			}
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
			{
				ClassSliderRemoveAds.SliderRemoveAds.purchaserBuySuxses (productId);
			}
		}

		// Called whether or not a shop is open, so the static handler sees every success.
		ClassSliderRemoveAds.PurchaserBuySuxsesStatic(productId);

	}

	public void RestorePurchases()
	{
		if (!getIsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not initialized.";
			sendBuyFailed ();
			return;
		}

		// Restore is attempted only on iOS and macOS players, and every other platform reports a
		// failure to the open slider.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");
			if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases started ...";

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// The callback only logs the result, and restored products arrive separately through
			// ProcessPurchase.
			apple.RestoreTransactions((result) =>
				{
					Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
					if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.";
				});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
			if (debugText != null) debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not supported on this platform.Current=" + Application.platform;
			sendBuyFailed ();
		}
	}

	private void sendBuyFailed()
	{
		// With no shop open, nothing is notified.
		if (ClassShopScroll.ShopScroll != null)
		{
				if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
				{
					ClassSliderCoints.SliderCoints.purchaserBuyFailed ();
				}
				if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
				{
					ClassSliderRemoveAds.SliderRemoveAds.purchaserBuyFailed ();
				}
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS SliderCoints="+ClassSliderCoints.SliderCoints);
		if (debugText  != null)  debugText.text += "\n--- Purchasing: OnInitialized: PASS";

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		IsInitialized = true;
		ObjectPurchaser = this;
		// The slider singleton for the open mode must exist here, as it is called without a null
		// check.
		if (ClassShopScroll.ShopScroll != null)
		{
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
			{
				ClassSliderCoints.SliderCoints.purchaserHasConnected ();
			}
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
			{
				ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected ();
			}
		}


		// Runs after the controller is stored, since it reads products from it.
		setIsBoughtNoAds ();


	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
		if (debugText != null) debugText.text += "\n--- OnInitializeFailed InitializationFailureReason:" + error;

		// Setting both flags lets callers tell a failed connection from one that is still pending.
		IsInitializedFailed = true;
		IsInitialized = false;

		if (ClassShopScroll.ShopScroll != null)
		{
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
			{
				ClassSliderCoints.SliderCoints.purchaserInitializeFailed ();
			}
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
			{
				ClassSliderRemoveAds.SliderRemoveAds.purchaserInitializeFailed ();
			}
		}

	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		print ("!!! ProcessPurchase: ok!!!. Product: ="+args.purchasedProduct.definition.id);
		if (debugText != null) debugText.text += String.Format ("\n--- ProcessPurchase: OK! Product: '{0}'", args.purchasedProduct.definition.id);



		if (ClassShopScroll.ShopScroll != null)
		{
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
			{
				ClassSliderCoints.SliderCoints.purchaserBuySuxses (args.purchasedProduct.definition.id);
			}
			if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
			{
				ClassSliderRemoveAds.SliderRemoveAds.purchaserBuySuxses (args.purchasedProduct.definition.id);
			}
		}

		// Called whether or not a shop is open, so the static handler sees every purchase,
		// including restored ones.
		ClassSliderRemoveAds.PurchaserBuySuxsesStatic(args.purchasedProduct.definition.id);

		// Complete tells Unity IAP the purchase is finished, so a consumable is consumed and the
		// purchase is not delivered again.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// Logs the store-specific id, not the generic id that the success paths pass on.
		Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

		if (debugText != null) debugText.text += String.Format ("\n--- OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);
		sendBuyFailed ();
	}
}
