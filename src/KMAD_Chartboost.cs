/*
 * Wraps the Chartboost channel: InitAD caches an interstitial under the "default" location, and
 * ShowAD shows it only if that cache is ready, otherwise falling back to the banner.
 */
using UnityEngine;

internal class KMAD_Chartboost : IKMADNetwork
{
	#region IKMADNetwork implementation
	public void InitAD ()
	{

		Prime31.Chartboost.cacheInterstitial("default");

		Debug.Log ("Init AD. " + this.GetType ());
	}


	public void ShowAD ()
	{
		Debug.Log ("Show AD. " + this.GetType ());
		if(Prime31.Chartboost.hasCachedInterstitial("default"))
		{
			Debug.Log("------ ChartBoostBinding.showInterstitial");

			Prime31.Chartboost.showInterstitial("default");
		}else
		{
			Debug.Log("xxxxxx ChartBoostBinding. Not HasPreloadedInterstitial");
			KMADManager.Instance.ShowADBanner();
		}
	}
	#endregion
}
