// Stand-in for the Google Play billing plug-in (the billing service is not rebuilt). Billing is supported,
// and a purchase answers unpaid: it fails, unless a test's own call sets pays; then the product is owned
// until it is consumed.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
	public string orderId;
}

public class GoogleSkuInfo
{
}

public class GoogleIAB
{
	public static bool pays;
	public static List<string> requested = new List<string>();
	public static List<string> owned = new List<string>();

	public static void init(string publicKey)
	{
		GoogleIABManager.billingSupported();
	}

	public static void purchaseProduct(string sku)
	{
		requested.Add(sku);
		if (!pays)
		{
			GoogleIABManager.purchaseFailed("not paid: " + sku);
			return;
		}
		owned.Add(sku);
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		purchase.orderId = "order." + requested.Count;
		GoogleIABManager.purchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		if (!owned.Remove(sku))
		{
			GoogleIABManager.consumePurchaseFailed("not owned: " + sku);
		}
	}
}

// The plug-in's events, and the calls by which the billing service raises them.
public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	public static void billingSupported() { billingSupportedEvent?.Invoke(); }
	public static void purchaseSucceeded(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
	public static void purchaseFailed(string error) { purchaseFailedEvent?.Invoke(error); }
	public static void billingNotSupported(string error) { billingNotSupportedEvent?.Invoke(error); }
	public static void queryInventoryFailed(string error) { queryInventoryFailedEvent?.Invoke(error); }
	public static void consumePurchaseFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
}
