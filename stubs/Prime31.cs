// Stand-in for the Prime31 plug-ins (AdMob, Chartboost, in-app billing): no ad is ever to be had
// here, so each request fails at once through its failure event, and the store answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class AdMob
	{
		public static event Action receivedAdEvent;
		public static event Action<string> failedToReceiveAdEvent;
		public static event Action interstitialReceivedAdEvent;
		public static event Action<string> interstitialFailedToReceiveAdEvent;

		/// <summary>
		/// Creates and shows no banner, where the plug-in's createBanner would place an AdMob
		/// banner on screen.
		/// </summary>
		public static void createBanner(string androidAdUnitId, string iosAdUnitId)
		{
			failedToReceiveAdEvent?.Invoke("no ad network here");
		}

		public static void requestInterstitial(string androidAdUnitId, string iosAdUnitId)
		{
			interstitialFailedToReceiveAdEvent?.Invoke("no ad network here");
		}

		public static bool isInterstitialReady() { return false; }

		public static void displayInterstitial() { }
	}

	public static class Chartboost
	{
		public static event Action<string> didCacheInterstitialEvent, didCacheMoreAppsEvent, didCacheRewardedVideoEvent;
		public static event Action<string, string> didFailToCacheInterstitialEvent, didFinishInterstitialEvent, didFailToCacheMoreAppsEvent,
			didFinishMoreAppsEvent, didFailToLoadRewardedVideoEvent, didFinishRewardedVideoEvent;
		public static event Action<int> didCompleteRewardedVideoEvent;

		public static void cacheInterstitial(string location)
		{
			didFailToCacheInterstitialEvent?.Invoke(location, "no ad network here");
		}

		public static bool hasCachedInterstitial(string location) { return false; }

		public static void showInterstitial(string location) { }
	}

	// Answers unpaid: a product counts as paid only after a test's own markPaid call.
	public static class IAP
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		public static void markPaid(string productId) { paid.Add(productId); }

		public static void init(string androidPublicKey) { Debug.Log("IAP init"); }

		public static void requestProductData(string[] iosProductIds, string[] androidProductIds, Action<List<string>> completionHandler)
		{
			completionHandler(new List<string>(androidProductIds));
		}

		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			bool didSucceed = paid.Contains(productId);
			completionHandler(didSucceed, didSucceed ? null : "not paid");
		}

		public static void restoreCompletedTransactions(Action<string> completionHandler)
		{
			foreach (var productId in new List<string>(paid)) completionHandler(productId);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is System.Collections.IEnumerable items && !(obj is string) ? string.Join(", ", System.Linq.Enumerable.Cast<object>(items)) : obj);
		}
	}
}
