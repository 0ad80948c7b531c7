// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers unpaid. Initialize hands
// the listener a controller of the builder's products; every InitiatePurchase ends in
// OnPurchaseFailed with PaymentDeclined. Only a caller's own ProcessPurchase completes a purchase.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		NonConsumable
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
	}

	public class ProductDefinition
	{
		public string id, storeSpecificId;
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public bool availableToPurchase = true;

		public Product(string id) => definition = new ProductDefinition { id = id, storeSpecificId = id };
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;

		public PurchaseEventArgs(Product product) => purchasedProduct = product;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>
		/// The ProductType argument is ignored, and every product is stored the same way, whatever
		/// its type.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product(id));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products);
			// OnInitialized is called at once, inside Initialize, where Unity IAP reports
			// initialization later, after the store answers.
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; }

			public void InitiatePurchase(Product product)
			{
				EngineLoop.Print("store: payment declined for " + product.definition.id);
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
