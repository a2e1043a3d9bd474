/*
 * Sets up Unity IAP with four consumable hint packs and connects purchase requests and store
 * callbacks to the shop scene. The controller and extension provider are static, so they outlive
 * this component and Start initializes them once per run. Buying and restoring only log until
 * OnInitialized has stored both. Completed purchases reach ProcessPurchase, which turns the
 * product ID back into a pack number from 1 to 4 and passes it to the ShopSceneController found by
 * tag.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IAPManager : MonoBehaviour, IStoreListener
{
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	public static string mHintPack1 = "hint_pack_1";
	public static string mHintPack2 = "hint_pack_2";
	public static string mHintPack3 = "hint_pack_3";
	public static string mHintPack4 = "hint_pack_4";

	void Start ()
	{
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	/// <summary>
	/// Initialization runs asynchronously; the result comes back to this listener through
	/// OnInitialized or OnInitializeFailed.
	/// </summary>
	public void InitializePurchasing() 
	{
		if (IsInitialized())
		{
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// ProcessPurchase compares against these same strings, so the store products must use
		// these IDs.
		builder.AddProduct(mHintPack1, ProductType.Consumable);
		builder.AddProduct(mHintPack2, ProductType.Consumable);
		builder.AddProduct(mHintPack3, ProductType.Consumable);
		builder.AddProduct(mHintPack4, ProductType.Consumable);

		UnityPurchasing.Initialize(this, builder);
	}
		

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void BuyHintPack(int pack)
	{
		// Pack numbers outside 1 to 4 are ignored.
		switch (pack)
		{
		case 1: BuyProductID(mHintPack1);
			break;
		case 2: BuyProductID(mHintPack2);
			break;
		case 3: BuyProductID(mHintPack3);
			break;
		case 4: BuyProductID(mHintPack4);
			break;
		}
	}

	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			// A product the store did not return, or one not available, is not purchased; the call
			// only logs.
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

	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore runs only on Apple players. The callback reports whether the restore request
		// succeeded, and restored items arrive through ProcessPurchase.
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) => {
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");

		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}


	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// The comparison is ordinal, so IDs must match exactly, case included.
		if (String.Equals(args.purchasedProduct.definition.id, mHintPack1, StringComparison.Ordinal))
		{
			// An object tagged "Shop Scene Controller" must be in the loaded scene when the
			// purchase completes, because its component receives the pack number.
			GameObject shopSceneController = GameObject.FindGameObjectWithTag ("Shop Scene Controller");
			shopSceneController.GetComponent<ShopSceneController> ().OnPurchaseSuccess (1);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, mHintPack2, StringComparison.Ordinal))
		{
			GameObject shopSceneController = GameObject.FindGameObjectWithTag ("Shop Scene Controller");
			shopSceneController.GetComponent<ShopSceneController> ().OnPurchaseSuccess (2);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, mHintPack3, StringComparison.Ordinal))
		{
			GameObject shopSceneController = GameObject.FindGameObjectWithTag ("Shop Scene Controller");
			shopSceneController.GetComponent<ShopSceneController> ().OnPurchaseSuccess (3);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, mHintPack4, StringComparison.Ordinal))
		{
			GameObject shopSceneController = GameObject.FindGameObjectWithTag ("Shop Scene Controller");
			shopSceneController.GetComponent<ShopSceneController> ().OnPurchaseSuccess (4);
		}
		else 
		{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}

		// Complete tells Unity IAP the purchase is finished, even for an unrecognised product, so
		// the store does not deliver it again.
		return PurchaseProcessingResult.Complete;
	}


	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
