// Stand-ins for Unity Ads and Unity IAP. Ads: IsReady answers false and Show shows nothing unless a test sets
// Host.adResult. IAP: initialises, then answers every purchase as failed (unpaid) unless a test's own call sets
// Host.payNextPurchase. Also the asset-store scripts the game names (TweenRotation, FogOfWarAlphaPositioner,
// ToonyColorsPro.Demo, RavingBots.Water2D), as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady (string placementId = null) { return Host.adResult.HasValue; }
		public static void Show (string placementId, ShowOptions options)
		{
			if (!Host.adResult.HasValue) return;
			ShowResult r = Host.adResult.Value;
			if (options != null && options.resultCallback != null) options.resultCallback (r);
		}
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public ProductType type { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public string transactionID { get; internal set; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IExtensionProvider { T GetExtension<T> () where T : IStoreExtension; }
	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension
	{
		string GetTransactionReceiptForProduct (Product product);
		void RegisterPurchaseDeferredListener (Action<Product> callback);
	}
	public interface IStoreController { void InitiatePurchase (string productId); }
	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition> ();
		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }
		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			products.Add (new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			Store s = new Store { listener = listener };
			// Calls OnInitialized at once, inside Initialize, and ignores the builder's products;
			// Unity IAP reports initialisation later, asynchronously.
			listener.OnInitialized (s, s);
		}

		/// <summary>The store: every purchase fails as unpaid unless a test set Host.payNextPurchase.</summary>
		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			int transactions;
			public T GetExtension<T> () where T : IStoreExtension { return this is T ? (T)(object)this : default (T); }
			/// <summary>
			/// Always an empty receipt, where Unity IAP's Apple extension gives the App Store
			/// receipt.
			/// </summary>
			public string GetTransactionReceiptForProduct (Product product) { return ""; }
			/// <summary>
			/// The callback is dropped, so no deferred purchase is ever reported, unlike Unity IAP.
			/// </summary>
			public void RegisterPurchaseDeferredListener (Action<Product> callback) { }
			public void InitiatePurchase (string productId)
			{
				// Any id is accepted, even one never added to the builder, which Unity IAP would
				// refuse as unavailable.
				Product p = new Product { definition = new ProductDefinition { id = productId } };
				if (Host.payNextPurchase) {
					Host.payNextPurchase = false;
					p.transactionID = "T" + (++transactions);
					// The listener's answer is ignored, so Pending never leaves the purchase
					// waiting as Unity IAP would.
					listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = p });
				} else {
					listener.OnPurchaseFailed (p, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}

// Asset-store scripts named by the game: plain state only.
public class TweenRotation : UnityEngine.MonoBehaviour { }

public class FogOfWarAlphaPositioner : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform dungeonCharacter;
	/// <summary>Puts the light's centre on the character it follows.</summary>
	public void SetRightCharPosition ()
	{
		if (dungeonCharacter != null) transform.position = dungeonCharacter.position;
	}
}

namespace ToonyColorsPro.Demo
{
	// Named by a using directive only.
	static class DemoNamespace { }
}

namespace RavingBots.Water2D
{
	public class Water2DMaterialScaler : UnityEngine.MonoBehaviour
	{
		public float Transparency;
	}
}
