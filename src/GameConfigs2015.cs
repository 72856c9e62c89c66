public class GameConfigs2015
{
	// The coins each share adds to the saved score.
	public static int FBShare_Coins = 100;
}
