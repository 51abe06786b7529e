// Stand-in for the Upsight ad/marketing SDK (the service is not rebuilt): it records the content asked
// for and the purchases tracked, and has a call for each event the service raises.
using System;
using System.Collections.Generic;

public enum UpsightAndroidPurchaseResolution
{
	Purchased
}

public class UpsightPurchase
{
	public string productIdentifier;
	public int quantity;
}

public class UpsightReward
{
	public string name;
	public int quantity;
}

public class Upsight
{
	public static List<string> contentRequests = new List<string>();
	public static List<string> trackedPurchases = new List<string>();

	public static void sendContentRequest(string placementID, bool showsOverlayImmediately)
	{
		contentRequests.Add(placementID);
	}

	public static void trackInAppPurchase(string sku, int quantity, UpsightAndroidPurchaseResolution resolution, double price, string orderId, string store)
	{
		trackedPurchases.Add(string.Join(" ", sku, quantity, resolution, price, orderId, store));
	}
}

public class UpsightManager
{
	public static event Action<UpsightPurchase> makePurchaseEvent;
	public static event Action<UpsightReward> unlockedRewardEvent;

	public static void makePurchase(UpsightPurchase purchase) { makePurchaseEvent?.Invoke(purchase); }
	public static void unlockedReward(UpsightReward reward) { unlockedRewardEvent?.Invoke(reward); }
}
