/// <summary>
/// Which game-services screen GSConfig opens once sign-in succeeds.
/// </summary>
public class GameConfigs2015 {
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static bool ShowSavedGamessOnSignIn;
}
