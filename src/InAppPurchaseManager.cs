/*
 * Connects the Soomla store to the game's coin and ad state and lives across scene loads. Start
 * subscribes handlers to the store events and only then calls SoomlaStore.Initialize, so the
 * handlers are already attached if an event is raised during initialization. A completed purchase
 * is matched by item ID and credits ScoreManagerScript.TotalCoins. The no-ads item also switches
 * off GoogleAdsManager advertising. A successful restore switches ads off again if the no-ads item
 * has a positive balance.
 */
using UnityEngine;
using Soomla.Store;
using Soomla.AssetsExample;

/// <summary>
/// In App Purchase manager
/// </summary>
public class InAppPurchaseManager : MonoBehaviour {

	void Start(){
		DontDestroyOnLoad (gameObject);
		StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
		StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		
		// Called after every subscription so no store event goes unhandled.
		SoomlaStore.Initialize(new MyIAPAssets());
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void OnSoomlaStoreInitialized()
	{
		//store was initialized go on
		Debug.Log("Soomla Store Initialized");
	}
	
	public void OnItemPurchased(PurchasableVirtualItem pvi, string extra)
	{
		// Item IDs are compared against the asset definitions. For example, buying the 900 pack
		// skips the first two branches and adds 900. An ID that matches no branch adds nothing.
		if(pvi.ItemId==MyIAPAssets.NO_ADDS.ItemId)
		{
			ScoreManagerScript.Instance.TotalCoins+=100;
			// Besides its 100 bonus coins, the no-ads item turns advertising off.
			GoogleAdsManager.Instance.IsEnableAdvertisement=false;
		}

		else if(pvi.ItemId==MyIAPAssets.THREE_HUNDRED_ORBS_PACK.ItemId)
		{
			ScoreManagerScript.Instance.TotalCoins+=300;
		}

		else if(pvi.ItemId==MyIAPAssets.NINE_HUNDRED_ORBS_PACK.ItemId)
		{
			ScoreManagerScript.Instance.TotalCoins+=900;
		}

		else if(pvi.ItemId==MyIAPAssets.ONE_THOUSOND_EIGHT_HUNDRED_ORBS_PACK.ItemId)
		{	
			ScoreManagerScript.Instance.TotalCoins+=1800;
		}
		else if(pvi.ItemId==MyIAPAssets.THREE_THOUSAND_ORBS_PACK.ItemId)
		{
			ScoreManagerScript.Instance.TotalCoins+=3000;
		}
		// Runs for every purchase event, whichever branch matched.
		GoogleAnalyticsV4.instance.LogScreen("Buy Orbs");
	}
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		Debug.Log("Market Purchasing Faild..");
	}

	public void onRestoreTransactionsStarted(){
		Debug.Log("Restore Transaction started");
	}
	public void onRestoreTransactionsFinished(bool success){
		if(success){
			Debug.Log("Restore Transaction successfull");
			// A balance above zero means the player owns the no-ads item. Ads are only touched
			// when the restore reported success.
			if(StoreInventory.GetItemBalance(MyIAPAssets.NO_ADDS.ItemId) >0){
				GoogleAdsManager.Instance.IsEnableAdvertisement=false;
			}
		}
	}

	public void onUnexpectedErrorInStore(string message)
	{
		Debug.Log(message);
	}


}
