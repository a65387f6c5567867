/*
 * Runs Google Play in-app billing for six product ids, with one purchase method per product and
 * public bool flags recording what was bought. While the component is enabled, it handles the
 * billing manager's static events. Init starts billing. A supported result queries inventory for
 * StoreInApp, and an unsupported result calls init again. Products reported by a purchase or found
 * in inventory are consumed.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppBilling : MonoBehaviour
{
	/// <summary>
	/// Only passed to queryInventory; the purchase methods and the success handler repeat these ids
	/// as literals, so any change must be made in all three places.
	/// </summary>
	public string[] StoreInApp = new string[] {"ehs20000", "ehs80000", "ehs160000", "wpa30", "wpa120", "wpa400"};

	public bool ehs1;
	public bool ehs2;
	public bool ehs3;

	public bool wpa1;
	public bool wpa2;
	public bool wpa3;

	public bool b_InitIAP;
	public bool b_PurchaseProduct;

	/// <summary>
	/// Flags start false on every load, and nothing here saves them.
	/// </summary>
	private void Awake()
	{
		ehs1 = false;
		ehs2 = false;
		ehs3 = false;

		wpa1 = false;
		wpa2 = false;
		wpa3 = false;
	}

	private void Start()
	{

	}

	public void Init()
	{
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	public void Ehs1()
	{
		GoogleIAB.purchaseProduct("ehs20000");
	}

	public void Ehs2()
	{
		GoogleIAB.purchaseProduct("ehs80000");
	}

	public void Ehs3()
	{
		GoogleIAB.purchaseProduct("ehs160000");
	}

	public void Wpa1()
	{
		GoogleIAB.purchaseProduct("wpa30");
	}

	public void Wpa2()
	{
		GoogleIAB.purchaseProduct("wpa120");
	}

	public void Wpa3()
	{
		GoogleIAB.purchaseProduct("wpa400");
	}

	void OnEnable()
	{
		// Handlers exist only while enabled, so events raised while disabled are missed; keep this
		// list matched with OnDisable.
		GoogleIABManager.billingSupportedEvent += IABBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += IABBillingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += IABPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += IABPurchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += IABQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += IABQueryInventoryFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= IABBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= IABBillingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= IABPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= IABPurchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= IABQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= IABQueryInventoryFailedEvent;
	}

	void IABBillingSupportedEvent()
	{
		GoogleIAB.queryInventory(StoreInApp);

		b_InitIAP = true;
	}

	void IABBillingNotSupportedEvent(string Error)
	{
		// Retries with the same key on each not-supported report, and b_InitIAP stays false until
		// the supported event.
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

		b_InitIAP = false;
	}

	void IABPurchaseSucceededEvent(GooglePurchase kPurchase)
	{
		// The body ignores i, so a match sets the same flag on each of the six passes.
		for(int i = 0, j = this.StoreInApp.Length; i < j; i++)
		{
			if("ehs20000" == kPurchase.productId) 
			{
				ehs1 = true;
			}
			else if("ehs80000" == kPurchase.productId)
			{
				ehs2 = true;
			}
			else if("ehs160000" == kPurchase.productId)
			{
				ehs3 = true;
			}
			else if("wpa30" == kPurchase.productId)
			{
				wpa1 = true;
			}
			else if("wpa120" == kPurchase.productId)
			{
				wpa2 = true;
			}
			else if("wpa400" == kPurchase.productId)
			{
				wpa3 = true;
			}
		}

		// Consuming lets the same product be bought again, including ids matching no flag.
		GoogleIAB.consumeProduct(kPurchase.productId);
	}

	void IABPurchaseFailedEvent(string Error)
	{
		
	}

	void IABQueryInventorySucceededEvent (List<GooglePurchase> kPurchases, List<GoogleSkuInfo> kSkus) 
	{

		// Purchases already owned are consumed without setting any flag, and null entries are
		// skipped.
		for(int i = 0, j = kPurchases.Count; i < j; i++)
		{
			GooglePurchase kPurchase = kPurchases[i];

			if(kPurchase != null)
			{
				GoogleIAB.consumeProduct(kPurchase.productId);
			}
		}

		b_PurchaseProduct = true;
	}
	
	void IABQueryInventoryFailedEvent (string Error) 
	{
		
	}
}
