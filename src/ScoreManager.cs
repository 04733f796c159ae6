using UnityEngine;

/// <summary>
/// The player's levels, saved in PlayerPrefs, and the world's best from the Classic leaderboard.
/// </summary>
public static class ScoreManager {
	const string PREF_SCORE_CLASSIC = "MyScoreClassic";
	const string PREF_SCORE_EXTREME = "MyScoreExtreme";

	// The highest Classic level passed.
	public static int myScoreClassic
	{
		get { return PlayerPrefs.GetInt(PREF_SCORE_CLASSIC); }
		set { PlayerPrefs.SetInt(PREF_SCORE_CLASSIC, value); }
	}

	// The Extreme level reached in the last Extreme run.
	public static int myScoreExtreme
	{
		get { return PlayerPrefs.GetInt(PREF_SCORE_EXTREME); }
		set { PlayerPrefs.SetInt(PREF_SCORE_EXTREME, value); }
	}

	// The Classic level to play next.
	public static int level
	{
		get { return myScoreClassic + 1; }
	}

	public static int topestScore
	{
		get { return GameCenterPlayGamesManager.BestScore(GameMode.Classic); }
	}
}
