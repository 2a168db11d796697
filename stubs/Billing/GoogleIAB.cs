// Stand-in for Prime31's Google in-app billing plugin (GoogleIAB): there is no store here, so it answers unpaid.
// init reports billing supported; queryInventory reports what this stand-in holds as bought (nothing, unless a test
// paid); purchaseProduct fails as a purchase the user cancelled. Only a test's own call to TestPurchasePaid = true
// makes the next purchases complete: they then go to the game's own receipt check with the game's server, which
// stays in force (nothing here grants an item): the server stand-in passes only a receipt this store signed
// (IssuedReceipt), as the real server checks the store's signature.
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		// Google Play billing response code for a purchase the user cancelled.
		public const int BillingResponseUserCanceled = 1;

		// Test hook: set only by tests. When true, purchaseProduct completes and awaits the game's verification.
		public static bool TestPurchasePaid;

		private static readonly List<string> ownedProducts = new List<string>();

		// The receipts this store signed: purchase data -> signature.
		private static readonly Dictionary<string, string> receipts = new Dictionary<string, string>();

		/// <summary>For the server stand-in's receipt check: whether this store signed the purchase data.</summary>
		public static bool IssuedReceipt(string purchaseData, string signature)
		{
			string signed;
			return receipts.TryGetValue(purchaseData, out signed) && signed == signature;
		}

		public static void init(string publicKey)
		{
			GoogleIABManager.RaiseBillingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			foreach (string productId in ownedProducts)
				purchases.Add(new GooglePurchase { productId = productId });
			List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
				skuInfos.Add(new GoogleSkuInfo { productId = sku });
			GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skuInfos);
		}

		public static void purchaseProduct(string sku)
		{
			if (!TestPurchasePaid)
			{
				GoogleIABManager.RaisePurchaseFailed("User canceled.", BillingResponseUserCanceled);
				return;
			}
			ownedProducts.Add(sku);
			GooglePurchase purchase = new GooglePurchase { productId = sku };
			string purchaseData = "{\"productId\":\"" + sku + "\",\"purchaseState\":0}";
			string signature = System.Guid.NewGuid().ToString("N");
			receipts[purchaseData] = signature;
			GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchaseData, signature);
			GoogleIABManager.RaisePurchaseSucceeded(purchase);
		}

		public static void consumeProduct(string sku)
		{
			if (ownedProducts.Remove(sku))
				GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase { productId = sku });
			else
				GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
		}
	}
}
