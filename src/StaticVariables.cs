/// <summary>
/// Game state shared by the scenes; static, so it lasts the whole session.
/// </summary>
public class StaticVariables
{
	// Only "Challenges" is ever set; any other value is free roam.
	public static string sv_selectedGameMode = "FreeRoam";
	// The scene that the "LoadScene" scene loads next.
	public static string sv_LoadScene = string.Empty;
	public static string sv_selectedTheme = string.Empty;
	public static string sv_selectedlvl = string.Empty;
	// Dog1 is always open, so the dog shown before any pick.
	public static string sv_selectedDog = "Dog1";

	public static int sv_currentLevel, sv_nextLevel;
	public static int sv_popCountLvl, sv_popCountDog;

	public static bool sv_levelComplete, sv_playerDead, sv_gamePlayed, sv_playerAlpha;
	public static bool sv_unlockedDogs, sv_unlockedLevels;
	public static bool mb_rateNo;
}
