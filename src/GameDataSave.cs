/// <summary>
/// PlayerPrefs keys of the saved progress.
/// </summary>
public class GameDataSave
{
	public const string pref_sCurrentDogLevel = "CurrentDogLevel";
	public const string pref_sCurrentLevelUpTargetValue = "CurrentLevelUpTargetValue";
	public const string pref_sCurrentLevelValue = "CurrentLevelValue";
	public const string pref_highScore = "HighScore";
	// Highest level open in each theme; a won level opens the next.
	public const string pref_sCityUnlocked = "CityUnlocked";
	public const string pref_sVillageUnlocked = "VillageUnlocked";
	public const string pref_NoMoreRate = "NoMoreRate";
}
