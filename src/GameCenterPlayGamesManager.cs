/*
 * Maps each game mode to a leaderboard id and forwards show, report and best-score calls to
 * Leaderboards.Leaderboard.
 */
using Leaderboards;

/// <summary>
/// Static wrappers around the leaderboard service, one board for each game mode.
/// </summary>
public class GameCenterPlayGamesManager
{
	const string CLASSIC_LEADERBOARD_ID = "classic";
	const string EXTREME_LEADERBOARD_ID = "extreme";

	static string LeaderboardId(GameMode mode)
	{
		// Any mode other than Classic uses the extreme board.
		return mode == GameMode.Classic ? CLASSIC_LEADERBOARD_ID : EXTREME_LEADERBOARD_ID;
	}

	public static void ShowClassicLeaderboard()
	{
		Leaderboard.Show(CLASSIC_LEADERBOARD_ID);
	}

	public static void ShowExtremeLeaderboard()
	{
		Leaderboard.Show(EXTREME_LEADERBOARD_ID);
	}

	public static void ReportScore(GameMode mode, int score)
	{
		Leaderboard.ReportScore(LeaderboardId(mode), score);
	}

	public static int BestScore(GameMode mode)
	{
		return Leaderboard.BestScore(LeaderboardId(mode));
	}
}
