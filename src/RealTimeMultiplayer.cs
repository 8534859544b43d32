/// <summary>
/// The real-time multiplayer session that MPMenuController creates on Start. It holds nothing yet.
/// </summary>
public class RealTimeMultiplayer
{
}
