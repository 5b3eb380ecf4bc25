// Stand-in for the Google Play billing plug-in, a billing service: it answers unpaid. Nothing is owned, approved or
// priced unless a test's own call puts it in GoogleIAB.owned, approved or prices.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	// The response code of a purchase that was not paid.
	const int NotPaid = 1;
	public static List<string> approved = new List<string>();
	public static List<string> owned = new List<string>();
	public static Dictionary<string, string> prices = new Dictionary<string, string>();

	public static void init(string publicKey)
	{
		if (GoogleIABManager.billingSupportedEvent != null)
			GoogleIABManager.billingSupportedEvent();
	}

	// Answers with the owned purchases and the product details among the skus.
	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> details = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			if (owned.Contains(sku))
				purchases.Add(new GooglePurchase { productId = sku });
			if (prices.ContainsKey(sku))
				details.Add(new GoogleSkuInfo { productId = sku, price = prices[sku] });
		}
		if (GoogleIABManager.queryInventorySucceededEvent != null)
			GoogleIABManager.queryInventorySucceededEvent(purchases, details);
	}

	public static void purchaseProduct(string sku)
	{
		if (!approved.Remove(sku))
		{
			if (GoogleIABManager.purchaseFailedEvent != null)
				GoogleIABManager.purchaseFailedEvent("Not paid: " + sku, NotPaid);
			return;
		}
		owned.Add(sku);
		if (GoogleIABManager.purchaseSucceededEvent != null)
			GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku))
		{
			if (GoogleIABManager.consumePurchaseSucceededEvent != null)
				GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
		}
		else if (GoogleIABManager.consumePurchaseFailedEvent != null)
			GoogleIABManager.consumePurchaseFailedEvent("Not owned: " + sku);
	}
}
