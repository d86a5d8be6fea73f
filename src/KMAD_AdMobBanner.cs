/*
 * Wraps the banner channel: InitAD preloads nothing and ShowAD hands off to
 * KMADManager.ShowADBanner.
 */
using UnityEngine;

internal class KMAD_AdMobBanner : IKMADNetwork
{
	#region IKMADNetwork implementation
	public void InitAD ()
	{
		Debug.Log ("Init AD. AdMob Banner. Do nothing to ready." + this.GetType ());

	}

	public void ShowAD ()
	{
		Debug.Log ("Show AD. " + this.GetType ());
		KMADManager.Instance.ShowADBanner();
	}

	#endregion


}
