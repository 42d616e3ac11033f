/*
 * The items the orbs shop sells, each known by its store id. SoomlaStore.Initialize keeps the
 * array GetGoods returns, and StoreInventory.BuyItem finds an item by matching its ItemId there,
 * so an id missing from this array raises the store's error event instead of a purchase.
 */
using Soomla.Store;

namespace Soomla.AssetsExample {

	/// <summary>
	/// The items sold in the orbs shop: ad removal and the four orb packs.
	/// </summary>
	public class MyIAPAssets : IStoreAssets {

		public static PurchasableVirtualItem NO_ADDS = new PurchasableVirtualItem("no_ads");
		public static PurchasableVirtualItem THREE_HUNDRED_ORBS_PACK = new PurchasableVirtualItem("orbs_300");
		public static PurchasableVirtualItem NINE_HUNDRED_ORBS_PACK = new PurchasableVirtualItem("orbs_900");
		public static PurchasableVirtualItem ONE_THOUSOND_EIGHT_HUNDRED_ORBS_PACK = new PurchasableVirtualItem("orbs_1800");
		public static PurchasableVirtualItem THREE_THOUSAND_ORBS_PACK = new PurchasableVirtualItem("orbs_3000");

		public PurchasableVirtualItem[] GetGoods(){
			return new PurchasableVirtualItem[]
			{NO_ADDS, THREE_HUNDRED_ORBS_PACK, NINE_HUNDRED_ORBS_PACK, ONE_THOUSOND_EIGHT_HUNDRED_ORBS_PACK, THREE_THOUSAND_ORBS_PACK};
		}
	}
}
