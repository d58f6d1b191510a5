/// <summary>
/// Declares two state enums and two static classes of achievement and leaderboard id strings,
/// holding only values that other code refers to.
/// </summary>
public enum enemyState {stateRun, stateIdle, stateAttack, stateDie};
/// <summary>
/// Separate from enemyState and ordered differently, so equal names map to different integers:
/// stateIdle is 1 in enemyState but 3 here.
/// </summary>
public enum state {stateRun, stateAttack, stateDead, stateIdle, stateGlide}
/// <summary>
/// The four achievement strings hold the same values as GPGSIds achievement_test2 to test5, while
/// both leaderboard strings differ from leaderboard_score_game.
/// </summary>
public static class GameResources
{
    public const string achievement__100_ = "YOUR_PLAY_GAMES_ID_2";
    public const string achievement__flappy_100_ = "YOUR_PLAY_GAMES_ID_3";
    public const string achievement_ = "YOUR_PLAY_GAMES_ID_5";
	public const string achievement___facebook = "YOUR_PLAY_GAMES_ID_4";
    public const string leaderboard__flappy = "YOUR_PLAY_GAMES_ID_7";
    public const string leaderboard_ = "YOUR_PLAY_GAMES_ID_8";
}

public static class GPGSIds
{
    public const string achievement_test1 = "YOUR_PLAY_GAMES_ID_1";
    public const string achievement_test2 = "YOUR_PLAY_GAMES_ID_2";
    public const string achievement_test3 = "YOUR_PLAY_GAMES_ID_3";
    public const string achievement_test4 = "YOUR_PLAY_GAMES_ID_4";
    public const string achievement_test5 = "YOUR_PLAY_GAMES_ID_5";
    public const string leaderboard_score_game = "YOUR_PLAY_GAMES_ID_6";
}
