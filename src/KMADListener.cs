using UnityEngine;

/// <summary>
/// Forwards Prime31 Chartboost and AdMob events into KMADManager state. Handlers are attached only
/// while this component is enabled.
/// </summary>
public class KMADListener:MonoBehaviour{
	
	private static KMADListener instance;

    void Awake()
    {

    }
	
	/// <summary>
	/// The events are static. Every += here needs a matching -= in OnDisable, or the handler stays
	/// attached after this object is gone.
	/// </summary>
	void OnEnable()
	{
		// Chartboost
		Prime31.Chartboost.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Prime31.Chartboost.didFailToCacheInterstitialEvent += didFailToCacheInterstitialEvent;
		Prime31.Chartboost.didFinishInterstitialEvent += didFinishInterstitialEvent;

		Prime31.Chartboost.didCacheMoreAppsEvent += didCacheMoreAppsEvent;
		Prime31.Chartboost.didFailToCacheMoreAppsEvent += didFailToCacheMoreAppsEvent;
		Prime31.Chartboost.didFinishMoreAppsEvent += didFinishMoreAppsEvent;

		Prime31.Chartboost.didCacheRewardedVideoEvent += didCacheRewardedVideoEvent;
		Prime31.Chartboost.didFailToLoadRewardedVideoEvent += didFailToLoadRewardedVideoEvent;
		Prime31.Chartboost.didFinishRewardedVideoEvent += didFinishRewardedVideoEvent;
		Prime31.Chartboost.didCompleteRewardedVideoEvent += didCompleteRewardedVideoEvent;


		// AdMob Banner and FullScreen Channel.
		Prime31.AdMob.receivedAdEvent += receivedAdEvent;
		Prime31.AdMob.failedToReceiveAdEvent += failedToReceiveAdEvent;
		Prime31.AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		Prime31.AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
	}


	/// <summary>
	/// This must mirror OnEnable exactly, handler for handler.
	/// </summary>
	void OnDisable()
	{

		// Chartboost
		Prime31.Chartboost.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		Prime31.Chartboost.didFailToCacheInterstitialEvent -= didFailToCacheInterstitialEvent;
        Prime31.Chartboost.didFinishInterstitialEvent -= didFinishInterstitialEvent;
		
        Prime31.Chartboost.didCacheMoreAppsEvent -= didCacheMoreAppsEvent;
        Prime31.Chartboost.didFailToCacheMoreAppsEvent -= didFailToCacheMoreAppsEvent;
		Prime31.Chartboost.didFinishMoreAppsEvent -= didFinishMoreAppsEvent;
		
		Prime31.Chartboost.didCacheRewardedVideoEvent -= didCacheRewardedVideoEvent;
		Prime31.Chartboost.didFailToLoadRewardedVideoEvent -= didFailToLoadRewardedVideoEvent;
		Prime31.Chartboost.didFinishRewardedVideoEvent -= didFinishRewardedVideoEvent;
		Prime31.Chartboost.didCompleteRewardedVideoEvent -= didCompleteRewardedVideoEvent;
		
		
		
		// AdMob Banner and FullScreen Channel.
		Prime31.AdMob.receivedAdEvent -= receivedAdEvent;
		Prime31.AdMob.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		Prime31.AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		Prime31.AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
		
		
	}



    public static KMADListener Instance
    {
        get
        {
            // Same lazy lookup as the other managers. It logs an error and returns null when no
            // KMADListener is in the scene.
            if (instance == null)
            {
                instance = (KMADListener)FindObjectOfType(typeof(KMADListener));
            }

            if (!instance)
            {
                Debug.LogError("KMADListener could not find himself!");
            }

            return instance;
        }
    }


	private void didCacheInterstitialEvent( string location )
	{
		Debug.Log( "didCacheInterstitialEvent: " + location );
	}
	
	private void didFailToCacheInterstitialEvent( string location, string error )
	{

		Debug.Log( "didFailToCacheInterstitialEvent: " + location + " error: " + error );
		// Switch ad banner show channel
		KMADManager.Instance.SwitchToBanner();

	}
	
	private void didFinishInterstitialEvent( string location, string reason )
	{
		Debug.Log( "didFinishInterstitialEvent: " + location + " reson: " + reason );
	}



	private void didCacheMoreAppsEvent( string location )
	{
		Debug.Log( "didCacheMoreAppsEvent" + location);
		// hasCachedMoreApps is true only between a successful cache and either a failure or the
		// page closing. After being shown, the page must be cached again.
		KMADManager.Instance.hasCachedMoreApps = true;

	}
	
	
	private void didFailToCacheMoreAppsEvent( string location, string error )
	{
		Debug.Log( "didFailToCacheMoreAppsEvent: " + location + "Error: " + error );
		KMADManager.Instance.hasCachedMoreApps = false;
	}
	
	
	private void didFinishMoreAppsEvent( string location, string reason )
	{
		Debug.Log( "didFinishMoreAppsEvent: " + location + " reson: " + reason );
		KMADManager.Instance.hasCachedMoreApps = false;
	}


	#region Rewarded Video Ads
	
	/// <summary>
	/// Called when a rewarded video is cached
	/// </summary>
	/// <param name="location">Location.</param>
	void didCacheRewardedVideoEvent( string location )
	{
		Debug.Log( "didCacheRewardedVideoEvent: " + location );
		// Only this handler changes hasCachedVideos, and it only sets it true. No handler here
		// resets it after playback or a load failure.
		KMADManager.Instance.hasCachedVideos = true;
	}
	

	
	/// <summary>
	/// Called when a rewarded video fails to load
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="error">Error.</param>
	void didFailToLoadRewardedVideoEvent( string location, string error )
	{
		Debug.Log( "didFailToLoadRewardedVideoEvent: " + location + ", error: " + error );
		
	}
	
	
	/// <summary>
	/// Called when the user clicks off the rewarded video
	/// </summary>
	/// <param name="location">Location.</param>
	/// <param name="reason">Reason.</param>
	void didFinishRewardedVideoEvent( string location, string reason )
	{
		Debug.Log( "didFinishRewardedVideoEvent. Location: " + location + ", reason: " + reason );
	}
	
	
	/// <summary>
	/// Called when a rewarded video is completed and the user should be rewarded
	/// </summary>
	/// <param name="reward">Reward.</param>
	void didCompleteRewardedVideoEvent( int reward )
	{
		// The reward amount is only logged; nothing is granted in this handler.
		Debug.Log( "didCompleteRewardedVideoEvent. Reward: " + reward );
	}
	
	#endregion




	#region AdMob Banner and FullScreen Channel


	
	// Called when an ad request has successfully loaded an ad
	void receivedAdEvent()
	{
		Debug.Log( "receivedAdEvent" );
	}
	

	
	// Called when an ad request failed to load
	void failedToReceiveAdEvent( string error )
	{
		Debug.Log( "failedToReceiveAdEvent: " + error );
	}
	
	
	// Called when an interstitial ad request succeeded.
	void interstitialReceivedAdEvent()
	{
		Debug.Log( "interstitialReceivedAdEvent" );
	}
	
	
	// Called when an interstitial ad request failed
	void interstitialFailedToReceiveAdEvent( string error )
	{
		Debug.Log( "interstitialFailedToReceiveAdEvent: " + error );
		
		// switch ad show channel 
		KMADManager.Instance.SwitchToBanner();
	}

	#endregion
}
