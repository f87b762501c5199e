/// <summary>
/// Pref keys and the values that scenes hand on to one another for the session.
/// </summary>
public class GameConstant {

	public const string Xp_Pref = "XP";
	public const string currentLevelpref = "CurrentLevel";
	public const string unlockLevelsPref = "UnlockedLevels";

	// 0 opens the main menu screen, 1 the level screen.
	public static int screenNo;
	public static bool isWatchVedioLevel;
	public static int levelFailCount;
	// The vehicle driven in gameplay, 1 to 9.
	public static int vehicleNo;
	// 0 for a day level, 1 for a night level.
	public static int sceneChange;
}
