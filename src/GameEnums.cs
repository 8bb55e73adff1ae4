/// <summary>
/// PlayerPrefs keys set to "true" once the player has rated or shared the game.
/// </summary>
public class GameEnums
{
	public const string rateme = "RateMe";
	public const string shareme = "ShareMe";
}
