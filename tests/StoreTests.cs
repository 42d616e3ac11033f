/*
 * Tests for the orb shop, the rewarded-video button and the revive panel, built on helpers
 * inherited from MenuTest. Each test checks the result through the orb total, the advertisement
 * flag, scene objects or the captured Log. Purchases are expected to fail unless
 * StoreInventory.PayNextPurchase is called first. The outcome of a rewarded video is set through
 * Advertisement.result.
 */
using Soomla.Store;
using UnityEngine.Advertisements;
using Xunit;

public class StoreTests : MenuTest {

	[Fact]
	public void ShopShowsTheOrbsAndTheUnpaidMarketCancels(){
		ScoreManagerScript.Instance.TotalCoins = 250;
		OrbsShopScript shop = Open<OrbsShopScript>("OrbsShop");
		Assert.Equal("Total Orbs : 250", TextOf("TotalOrbs", "OrbsShop"));

		// No purchase has been paid for, so buying the 300 pack must fail and leave the total at
		// 250.
		shop.OnItemBuyButtonclick(300);
		Assert.Contains("Market Purchasing Faild..", Log);
		Assert.Equal(250, ScoreManagerScript.Instance.TotalCoins);

		shop.OnRestorePurchaseClick();
		Assert.Contains("Restore Transaction started", Log);
		Assert.Contains("Restore Transaction successfull", Log);
		Assert.True(GoogleAdsManager.Instance.IsEnableAdvertisement);
	}

	[Fact]
	public void APaidPackCreditsItsOrbsAndLogsToAnalytics(){
		OrbsShopScript shop = Open<OrbsShopScript>("OrbsShop");
		StoreInventory.PayNextPurchase();
		shop.OnItemBuyButtonclick(1800);
		Assert.Equal(1800, ScoreManagerScript.Instance.TotalCoins);
		Assert.Contains("Analytics screen: Buy Orbs", Log);
	}

	[Fact]
	public void NoAdsGrantsOrbsSwitchesAdsOffAndARestoreKeepsThemOff(){
		OrbsShopScript shop = Open<OrbsShopScript>("OrbsShop");
		StoreInventory.PayNextPurchase();
		// Button value 0 is the no-ads item, which is expected to grant 100 orbs and turn
		// advertisements off.
		shop.OnItemBuyButtonclick(0);
		Assert.Equal(100, ScoreManagerScript.Instance.TotalCoins);
		Assert.False(GoogleAdsManager.Instance.IsEnableAdvertisement);

		// Ads are switched back on first, so the next check shows that the restore itself turns
		// them off.
		GoogleAdsManager.Instance.IsEnableAdvertisement = true;
		shop.OnRestorePurchaseClick();
		Assert.False(GoogleAdsManager.Instance.IsEnableAdvertisement);
	}

	[Fact]
	public void AnUnknownButtonValueReachesTheStoreErrorAndCreditsNothing(){
		StoreInventory.PayNextPurchase();
		// Value 5 matches no pack, so the store is asked for an empty item id.
		Open<OrbsShopScript>("OrbsShop").OnItemBuyButtonclick(5);
		Assert.Contains("No store item with id ''", Log);
		Assert.Equal(0, ScoreManagerScript.Instance.TotalCoins);
	}

	[Fact]
	public void AFinishedAdShowsTheAlertAndGrantsOneOrb(){
		Find("RewardedVideo").GetComponent<WatchRewardedVideo>().OnShowRewardedVideo();
		// Waits 0.1 seconds so the ad result can arrive before the checks.
		Seconds(0.1f);
		Assert.True(Find("AlertPanel").activeSelf);
		Assert.Equal(1, ScoreManagerScript.Instance.TotalCoins);
		Assert.Contains("Analytics screen: Watch Rewarded Video", Log);
	}

	[Fact]
	public void ASkippedAdGrantsNothing(){
		// The test before this one uses the default result, which must be a finished ad.
		Advertisement.result = ShowResult.Skipped;
		Find("RewardedVideo").GetComponent<WatchRewardedVideo>().OnShowRewardedVideo();
		Seconds(0.1f);
		Assert.False(Find("AlertPanel").activeSelf);
		Assert.Equal(0, ScoreManagerScript.Instance.TotalCoins);
	}

	[Fact]
	public void TheReviveButtonShowsOnlyWhenAnAdIsReady(){
		Open<ReviewPanelController>("ReviewPanel");
		Assert.True(Find("ReviveButton").activeSelf);

		Find("ReviewPanel").SetActive(false);
		// After the reset no ad is ready, so the reopened panel should hide the revive button.
		Advertisement.Reset();
		Open<ReviewPanelController>("ReviewPanel");
		Assert.False(Find("ReviveButton").activeSelf);
	}
}
