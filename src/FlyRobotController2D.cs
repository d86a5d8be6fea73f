/// <summary>
/// Declares no members, so it behaves exactly as Controller2D and differs only in its type.
/// </summary>
public class FlyRobotController2D : Controller2D
{
}
