/*
 * Exercises the purchase, ad and analytics scripts through their console output and saved
 * preferences. Store gives a fresh scene with the analytics manager and an IAPController. The
 * purchase test buys each product unpaid, then paid, then restores. The ad test samples the
 * factory under set rates, and the analytics test drives both managers and checks each logged
 * event.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static IAPController Store()
	{
		Scene.New();
		Scene.Add<KM3rdSDKManager>();
		return Scene.Add<IAPController>();
	}

	[Fact]
	public void EachPurchaseUnlocksOnlyOncePaidAndRestoreLoadsTheMenu()
	{
		var store = Store();
		// The first frame must log the remove-ads product id.
		Assert.Contains("com.prilabex.robobrosfree.removeads", Scene.Log(() => Scene.Play(0.02f)));
		var purchases = new (Action buy, string product, string key)[] {
			(store.DoBuyUnlockBasic, "unlockbasiclevels", "UnlockLevel_5_8"),
			(store.DoBuyUnlockAdvance, "unlockadvancelevels", "UnlockAdvLevel_5_8"),
			(store.DoBuyRemoveADs, "removeads", "RemoveADs"),
		};
		// An unpaid buy logs a charge request but no success, leaves its unlock key at 0 and stays
		// on the Test level.
		foreach (var p in purchases) {
			var log = Scene.Log(p.buy);
			Assert.Contains("TalkingData charge request", log);
			Assert.DoesNotContain("charge success", log);
			Assert.Equal(0, PlayerPrefs.GetInt(p.key));
			Assert.Equal("Test", Application.loadedLevelName);
		}
		// A restore with nothing paid must log no restored line.
		Assert.DoesNotContain("restored", Scene.Log(store.DoIAPRestore));
		foreach (var p in purchases) {
			// Each paid buy gets a new store because the previous success loaded Menu, and
			// Scene.New brings back the Test level.
			store = Store();
			Prime31.IAP.markPaid("com.prilabex.robobrosfree." + p.product);
			Assert.Contains("TalkingData charge success", Scene.Log(p.buy));
			Assert.Equal(1, PlayerPrefs.GetInt(p.key));
			Assert.Equal("Menu", Application.loadedLevelName);
		}
		store = Store();
		// All three products are still marked paid after Scene.New, so one restore reports three
		// lines and loads Menu.
		var restored = Scene.Log(store.DoIAPRestore).Split('\n').Count(l => l.StartsWith("restored"));
		Assert.Equal(3, restored);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	static string[] Networks()
	{
		// Creates 1000 ads and keeps each distinct type name, which shows which networks the
		// current rates can pick.
		return Enumerable.Range(0, 1000).Select(i => KMADFactory.CreateNewAD().GetType().Name).Distinct().ToArray();
	}

	static string[] Networks(string rates)
	{
		KMADFactory.SetupADRate(rates);
		return Networks();
	}

	[Fact]
	public void TheFactoryPicksNetworksByRateAndAFailedInterstitialSwitchesNewAdsToBanners()
	{
		Scene.New();
		var manager = Scene.Add<KMADManager>();
		manager.gameObject.AddComponent<KMADListener>();
		Assert.Equal(new[] { "KMAD_AdMobFullScreen" }, Networks("100:0:0"));
		Assert.Equal(new[] { "KMAD_Chartboost" }, Networks("0:100:0"));
		var ad = KMADFactory.CreateNewAD();
		// The rates are still 0:100:0 here, so this is a KMAD_Chartboost ad. Its failure event
		// makes later ads banners even with those rates.
		var log = Scene.Log(() => { ad.InitAD(); ad.ShowAD(); });
		Assert.Contains("failedToReceiveAdEvent", log);
		Assert.Equal(new[] { "KMAD_AdMobBanner" }, Networks());

		// With the manager inactive, the rate string is still parsed into adRates as 100, 0, 0.
		manager.gameObject.SetActive(false);
		KMADFactory.SetupADRate("100:0:0");
		KMADFactory.CreateNewAD().InitAD();
		Assert.Equal(new[] { 100, 0, 0 }, KMADFactory.adRates);
	}

	[Fact]
	public void BothAnalyticsManagersReportTheSessionLevelsHintsChargesAndShares()
	{
		Scene.New();
		// The unqualified manager and the namespaced one are separate classes. One frame starts
		// both, and destroying the first and playing a frame makes it log its end event.
		var talkingData = Scene.Add<KM3rdSDKManager>();
		var umeng = Scene.Add<com.syderex.utils.KM3rdSDKManager>();
		var log = Scene.Log(() => {
			Scene.Play(0.02f);
			talkingData.GALevelStart("1-1");
			talkingData.GALevelFailed("1-1");
			talkingData.GAUseHintOneAtLevel(3);
			talkingData.GAShareToSocial();
			umeng.GALevelCompleted("1-2");
			umeng.GAChargeRequest("removeads", 0.99, 0.99);
			umeng.GAShareToSocial();
			UnityEngine.Object.Destroy(talkingData.gameObject);
			Scene.Play(0.02f);
		});
		Assert.Contains("TalkingData start", log);
		Assert.Contains("Umeng start YOUR_UMENG_APP_KEY", log);
		Assert.Contains("TalkingData mission begin 1-1", log);
		Assert.Contains("TalkingData mission failed 1-1 Level Lose.", log);
		Assert.Contains("TalkingData event UseHintOne Level=Level_3", log);
		Assert.Contains("TalkingData event ShareToSocial", log);
		Assert.Contains("Umeng level finish 1-2", log);
		Assert.Contains("Umeng pay 0.99 AppStore removeads", log);
		Assert.Contains("Umeng event ShareToSocial", log);
		Assert.Contains("TalkingData end", log);
	}
}
