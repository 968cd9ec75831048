// Stand-in for Unity IAP's UnityPurchasing (UnityEngine.Purchasing), a plain stand-in store:
// Initialize answers OnInitialized at once, and every purchase fails as unpaid
// (OnPurchaseFailed with PurchaseFailureReason.PaymentDeclined). Only a test's own call to
// PayNextPurchaseForTest() makes the next purchase paid, which goes to ProcessPurchase.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		private static bool s_PayNextPurchase = false;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StoreController controller = new StoreController(listener, builder.products);
			listener.OnInitialized(controller, controller);
		}

		/// <summary>
		/// For tests only: the next purchase started with InitiatePurchase is paid (once).
		/// </summary>
		public static void PayNextPurchaseForTest()
		{
			s_PayNextPurchase = true;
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
					definition = new ProductDefinition(productId, ProductType.Consumable);
				}
				Product product = new Product(definition);

				if (s_PayNextPurchase)
				{
					s_PayNextPurchase = false;
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
