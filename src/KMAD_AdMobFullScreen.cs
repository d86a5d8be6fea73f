/*
 * Wraps the interstitial channel: InitAD requests an interstitial with the Android and other ad
 * IDs, and ShowAD shows it only once it has loaded.
 */
using UnityEngine;

internal class KMAD_AdMobFullScreen : IKMADNetwork
{
	#region IKMADNetwork implementation
	public void InitAD ()
	{
		Prime31.AdMob.requestInterstitial (KMADManager.ADMOB_FULLSCREEN_ID_Android, KMADManager.ADMOB_FULLSCREEN_ID);
		Debug.Log ("Init AD. " + this.GetType ());
	}


	public void ShowAD ()
	{
		Debug.Log ("Show AD. " + this.GetType ());
		// If the interstitial has not loaded yet, this falls back to the banner.
		if(Prime31.AdMob.isInterstitialReady())
		{
			Prime31.AdMob.displayInterstitial();
			Debug.Log("------ Admob.showInterstitialAd");
		}else
		{
			KMADManager.Instance.ShowADBanner();
			Debug.Log("xxxxx Fail to Load Admob.showInterstitialAd");
		}
	}

	#endregion


	
	
}
