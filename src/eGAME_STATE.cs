/// <summary>
/// Two game states: play under way, or game over.
/// </summary>
public enum eGAME_STATE
{
	Play,
	GameOver
}
