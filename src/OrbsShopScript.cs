/*
 * Runs the orbs shop panel. It shows the current coin total whenever the panel is enabled. Button
 * clicks are mapped to Soomla item IDs and sent to StoreInventory.BuyItem. Coins are credited
 * elsewhere, by the purchase event handler, not by this class.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.AssetsExample;

public class OrbsShopScript : MonoBehaviour {
	public Text orbsText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		orbsText.text="Total Orbs : "+ScoreManagerScript.Instance.TotalCoins;
	}

	#region Click Events

	public void OnItemBuyButtonclick(int orbs){
		string purchaseID = string.Empty;
		// The button's value picks the product, and 0 stands for the no-ads item.
		if (orbs == 300) {
			purchaseID=MyIAPAssets.THREE_HUNDRED_ORBS_PACK.ItemId;	
		} else if (orbs == 900) {
			purchaseID= MyIAPAssets.NINE_HUNDRED_ORBS_PACK.ItemId;		
		}else if(orbs==1800){
			purchaseID=MyIAPAssets.ONE_THOUSOND_EIGHT_HUNDRED_ORBS_PACK.ItemId;	
		}else if(orbs==3000){
			purchaseID=MyIAPAssets.THREE_THOUSAND_ORBS_PACK.ItemId;
		}
		else if(orbs==0){
			purchaseID=MyIAPAssets.NO_ADDS.ItemId;
		}

		StoreInventory.BuyItem (purchaseID);
	}

	public void OnRestorePurchaseClick(){
		Debug.Log ("Referesh inventory click");
		// Restore results are not handled in this class.
		SoomlaStore.RefreshInventory ();
	}

	#endregion;
}
