/// <summary>
/// Compile-time constants: a mobile flag set to true and two key strings.
/// </summary>
public class KMGlobalVar
{
	public const bool isMobile = true;
	public const string ANDROID_PUB_KEY = "";
	public const string UMengID = "YOUR_UMENG_APP_KEY";
}
