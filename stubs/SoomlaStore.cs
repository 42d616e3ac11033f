// Stand-in for the Soomla store (Soomla.Store), a billing service that cannot be had here. It knows
// the items of the assets it was initialised with and keeps their balances for the run. The market
// answers unpaid, so a purchase is cancelled; only a test's own call to PayNextPurchase makes the
// next one pay. An unknown item id raises the store's error event.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store {

	public interface IStoreAssets {
		PurchasableVirtualItem[] GetGoods();
	}

	public class PurchasableVirtualItem {
		public PurchasableVirtualItem(string itemId){
			ItemId = itemId;
		}

		public string ItemId { get; private set; }
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action<string> OnUnexpectedErrorInStore;
	}

	public static class SoomlaStore {
		internal static PurchasableVirtualItem[] goods = new PurchasableVirtualItem[0];

		public static void Initialize(IStoreAssets storeAssets){
			goods = storeAssets.GetGoods();
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		// Restores what the market has sold: the balances are kept, so the restore only reports.
		public static void RefreshInventory(){
			StoreEvents.OnRestoreTransactionsStarted?.Invoke();
			StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		}

		// Back to an uninitialised store with no handlers, no balances and an unpaid market.
		public static void Reset(){
			goods = new PurchasableVirtualItem[0];
			StoreEvents.OnSoomlaStoreInitialized = null;
			StoreEvents.OnItemPurchased = null;
			StoreEvents.OnMarketPurchaseCancelled = null;
			StoreEvents.OnRestoreTransactionsStarted = null;
			StoreEvents.OnRestoreTransactionsFinished = null;
			StoreEvents.OnUnexpectedErrorInStore = null;
			StoreInventory.Reset();
		}
	}

	public static class StoreInventory {
		private static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		private static bool payNext;

		// For tests only: the market pays for the next purchase.
		public static void PayNextPurchase(){
			payNext = true;
		}

		public static void BuyItem(string itemId){
			PurchasableVirtualItem item = SoomlaStore.goods.FirstOrDefault(good => good.ItemId == itemId);
			if(item == null){
				StoreEvents.OnUnexpectedErrorInStore?.Invoke("No store item with id '" + itemId + "'");
			}else if(payNext){
				payNext = false;
				balances[itemId] = GetItemBalance(itemId) + 1;
				StoreEvents.OnItemPurchased?.Invoke(item, string.Empty);
			}else{
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
			}
		}

		public static int GetItemBalance(string itemId){
			int balance;
			return balances.TryGetValue(itemId, out balance) ? balance : 0;
		}

		internal static void Reset(){
			balances.Clear();
			payNext = false;
		}
	}
}
