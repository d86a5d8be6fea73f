/// <summary>
/// The ad sources: none, AdMob full-screen, AdMob banner and Chartboost.
/// </summary>
public enum KMADNetworkType
{
	None,
	AdMobFullScreen,
	AdMobBanner,
	Chartboost,
}
