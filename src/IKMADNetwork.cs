/// <summary>
/// An ad network's two calls, InitAD and ShowAD, both taking and returning nothing.
/// </summary>
public interface IKMADNetwork
{
	void InitAD();
	void ShowAD();
}
