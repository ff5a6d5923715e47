/// <summary>
/// Static fields that outlive scene changes and are shared by the game's scripts: progress flags,
/// counters, objective values and two PlayerPrefs key names.
/// </summary>
public class Constants
{
	public static int LevelCount;

	public static bool isGameOver;

	public static bool IsLevelCompleted;

	public static float DistanceObjectiveValue;

	public static int CarsHitCounter;

	public static bool isdestination;

	public static bool isGamePaused;

	public static int SnakeSelection;

	public static string PLAYER_PREF_LEVELS_UNLOCKED = "LevelsUnlocked";

	public static string PLAYER_PREF_RateUS = "RateUS";
}
