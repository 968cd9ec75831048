// Stand-in for Unity IAP's UnityPurchasing (UnityEngine.Purchasing), a plain stand-in store:
// Initialize answers OnInitialized at once, and every purchase fails as unpaid
// (OnPurchaseFailed with PurchaseFailureReason.PaymentDeclined). Only a test's own call sets
// s_PaidForTest, under which a purchase is handed to ProcessPurchase instead.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		/// <summary>Off unless a test sets it: then every purchase is paid.</summary>
		internal static bool s_PaidForTest;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController(listener, builder.products);
			listener.OnInitialized(controller, controller);
		}

		private class StoreController : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener listener;
			private readonly List<ProductDefinition> products;

			public StoreController(IStoreListener listener, List<ProductDefinition> products)
			{
				this.listener = listener;
				this.products = new List<ProductDefinition>(products);
			}

			public void InitiatePurchase(string productId)
			{
				ProductDefinition definition = null;
				foreach (ProductDefinition d in products)
				{
					if (d.id == productId)
					{
						definition = d;
						break;
					}
				}
				if (definition == null)
				{
					definition = new ProductDefinition(productId);
				}
				Product product = new Product(definition);

				if (s_PaidForTest)
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
