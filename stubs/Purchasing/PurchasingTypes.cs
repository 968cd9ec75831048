// Stand-in for Unity IAP (UnityEngine.Purchasing): the listener and controller interfaces, the
// products, the enums and the event arguments, as InappManager calls them.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription,
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending,
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown,
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown,
	}

	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	/// <summary>
	/// Unity IAP's controller also has products, ConfirmPendingPurchase and more; here there is
	/// only InitiatePurchase by id.
	/// </summary>
	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IExtensionProvider
	{
	}

	public class ProductDefinition
	{
		public string id { get; private set; }

		public ProductDefinition(string id)
		{
			this.id = id;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }

		public Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class ConfigurationBuilder
	{
		private readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

		private ConfigurationBuilder()
		{
		}

		/// <summary>
		/// The modules are ignored here; Unity IAP uses them to set up the store.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// The type is dropped here; Unity IAP's ProductDefinition keeps it.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			m_Products.Add(new ProductDefinition(id));
			return this;
		}

		public List<ProductDefinition> products
		{
			get { return m_Products; }
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		private StandardPurchasingModule()
		{
		}

		public static StandardPurchasingModule Instance()
		{
			return instance;
		}
	}
}

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule
	{
	}
}
