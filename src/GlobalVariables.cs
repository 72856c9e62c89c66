/// <summary>
/// These hold key strings, one used as a PlayerPrefs key, and the shared game state, which is
/// GamePlay until it is set.
/// </summary>
public class gameEnum
{
	public const string Score = "Score";
}

public class GlobalVariables
{
	public const string sTotalUnlockedLevels = "TotalUnlockedLevels";
	public const string sCoinsAvaliable = "CoinsAvaliable";
	public static eGAME_STATE mGameState;
}

public enum eGAME_STATE
{
	GamePlay,
	AttachingTool
}
