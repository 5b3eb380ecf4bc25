/*
 * Connects the game to Google Play billing through GoogleIAB. Start initialises the service,
 * subscribes the handlers to GoogleIABManager's static events and queries the inventory 5 s later.
 * The query consumes every owned product and stores each product's price string in PlayerPrefs
 * under its id. Rewards are granted in both the purchase and consume handlers by comparing the
 * product id with allSkus. They are written to PlayerPrefs keys that other scenes read.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {
	public static string pricesArrayKey = "pricesArrayKey";
	/// <summary>
	/// The handlers compare ids by index, so reordering this array changes which reward each
	/// product grants. Index 0 removes ads, 1 unlocks crocodiles, 2 unlocks levels, and 3 to 5 add
	/// score.
	/// </summary>
	public static string[] allSkus = new string[] {
		"com.freegames.crocodileattack.noads",
		"com.freegames.crocodileattack.unlockallcrocodiles",
		"com.freegames.crocodileattack.unlockalllevels",
		"com.freegames.crocodileattack.5000",
		"com.freegames.crocodileattack.25000",
		"com.freegames.crocodileattack.50000"

	};
	
	/// <summary>
	/// Filled from the last successful inventory query; null until one arrives.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	
	public static List<string> prices = new List<string> ();
	
	void Start ()
	{
		string[] arr = new []{
			"1",
			"2",
			"3"
		};
		// PlayerPrefsX stores the array under pricesArrayKey; the three strings are written again
		// on every Start.
		PlayerPrefsX.SetStringArray(pricesArrayKey, arr);
		
		// this is your public key here
		string publicKey = "your public key from the Android developer portal here";
		publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		// start the billing service
		GoogleIAB.init(publicKey);
		
		// listen for all the purchase events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		// The inventory query runs 5 s after Start, not right after init.
		Invoke("initQueryInventory",5f);
	}
	
	void initQueryInventory() {
		GoogleIAB.queryInventory(allSkus);
	}
	
	// billing service events ------------------------
	void billingSupportedEvent() {
		Debug.Log("Renlatia billingSupportedEvent");
	}
	
	void billingNotSupportedEvent( string error ) {
		Debug.Log("Renlatia billingNotSupportedEvent: " + error);
	}
	
	// listener methods - native SDK ------------------------
	void purchaseSucceededEvent(GooglePurchase purchase) {
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
				// Each branch writes a persistent grant; only ids outside allSkus are consumed
				// here.
				if(purchase.productId==allSkus[0])
				{
					PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
				}
				else if(purchase.productId==allSkus[1])
				{
						// Marks CrocUStatus1 to CrocUStatus5 as 1.
						for(int i=1;i<=5;i++)
						{
							PlayerPrefs.SetInt("CrocUStatus"+i,1);
						}
				}
				else if(purchase.productId==allSkus[2])
				{
						// Sets the unlock count to 15, the level GameManager treats as last.
						PlayerPrefs.SetInt("LevelsUnlocked",15);
				}
				else if(purchase.productId==allSkus[3])
				{
						PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+5000);
				}
				else if(purchase.productId==allSkus[4])
				{
						PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+25000);
				}
				else if(purchase.productId==allSkus[5])
				{
					PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+50000);
				}
				else
				{
					GoogleIAB.consumeProduct(purchase.productId);
				}
	}
	
	void purchaseFailedEvent(string error, int response) {
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		// Re-querying after a failure makes queryInventorySucceededEvent consume anything the
		// account already owns.
		GoogleIAB.queryInventory( allSkus );
	}
	
	void queryInventoryFailedEvent(string error) {
	}
	
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		storeProducts = skus;
		foreach(GooglePurchase ss in purchases)
		{
			Debug.Log("Renlatia found owned Item Warning..###"+ss.productId);
			// Every owned product is consumed, which raises consumePurchaseSucceededEvent for it.
			GoogleIAB.consumeProduct(ss.productId);
		}
		// Check for prices
		foreach(GoogleSkuInfo temp in skus){			
			// The price string is saved with the product id itself as the key.
			PlayerPrefs.SetString(temp.productId,temp.price);
			Debug.Log("-- Found items prices "+PlayerPrefs.GetString(temp.productId)+" "+temp.productId);						
		}
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log("Renlatia purchased Item="+purchase.productId);
				// Applies the same grants as purchaseSucceededEvent, keyed on the consumed
				// product's id.
				if(purchase.productId==allSkus[0])
				{
					PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
				}
				else if(purchase.productId==allSkus[1])
				{
						for(int i=1;i<=5;i++)
						{
							PlayerPrefs.SetInt("CrocUStatus"+i,1);
						}
				}
				else if(purchase.productId==allSkus[2])
				{
						PlayerPrefs.SetInt("LevelsUnlocked",15);
				}
				else if(purchase.productId==allSkus[3])
				{
						PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+5000);
				}
				else if(purchase.productId==allSkus[4])
				{
						PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+25000);
				}
				else if(purchase.productId==allSkus[5])
				{
					PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+50000);
				}
				else
				{
					GoogleIAB.consumeProduct(purchase.productId);
				}
	}
	
	void consumePurchaseFailedEvent( string error ) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
