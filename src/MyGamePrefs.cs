/// <summary>
/// PlayerPrefs key set to "false" once the tutorial has been played.
/// </summary>
public class MyGamePrefs
{
	public const string Is_GameNew = "IsGameNew";
}
