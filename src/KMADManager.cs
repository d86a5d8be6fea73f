/*
 * Finds the scene's KMADManager on the first use of Instance and keeps it in a static field. If
 * there is none, it logs an error and Instance returns null. Its methods pass fixed ad settings
 * on: the AdMob banner ids to Prime31 and a banner rate string to KMADFactory.
 */
using UnityEngine;

public class KMADManager : MonoBehaviour
{
	public const string ADMOB_FULLSCREEN_ID_Android = "YOUR_ADMOB_FULLSCREEN_ID_ANDROID";
	public const string ADMOB_FULLSCREEN_ID = "YOUR_ADMOB_FULLSCREEN_ID";
	public const string ADMOB_BANNER_ID_Android = "YOUR_ADMOB_BANNER_ID_ANDROID";
	public const string ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";

	private const string ADRATE_BANNER = "0:0:100";

	public bool hasCachedMoreApps;
	public bool hasCachedVideos;

	private static KMADManager instance;

	public static KMADManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (KMADManager)FindObjectOfType(typeof(KMADManager));
			}

			if (!instance)
			{
				Debug.LogError("KMADManager could not find himself!");
			}

			return instance;
		}
	}

	public void ShowADBanner()
	{
		Prime31.AdMob.createBanner(ADMOB_BANNER_ID_Android, ADMOB_BANNER_ID);
	}

	public void SwitchToBanner()
	{
		KMADFactory.SetupADRate(ADRATE_BANNER);
	}
}
