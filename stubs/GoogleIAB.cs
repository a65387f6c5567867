// Stand-in for the store plug-in (GoogleIAB and its events): a store, not rebuilt, that always
// answers unpaid. Billing is supported, the inventory holds no purchases, and every purchase fails.
// Nothing here raises purchaseSucceededEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo { }

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void QueryInventorySucceeded() { queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
	internal static void PurchaseFailed(string error) { purchaseFailedEvent?.Invoke(error); }
}

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		Engine.Print("GoogleIAB.init: billing supported");
		GoogleIABManager.BillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		Engine.Print("GoogleIAB.queryInventory(" + string.Join(", ", skus) + "): no purchases");
		GoogleIABManager.QueryInventorySucceeded();
	}

	public static void purchaseProduct(string sku)
	{
		Engine.Print("GoogleIAB.purchaseProduct(" + sku + "): failed, not paid");
		GoogleIABManager.PurchaseFailed("not paid");
	}

	public static void consumeProduct(string sku) { Engine.Print("GoogleIAB.consumeProduct(" + sku + ")"); }
}
