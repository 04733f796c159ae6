// Stand-in for the leaderboard service: one player's best score a board, kept in PlayerPrefs;
// showing a board prints it.
using UnityEngine;

namespace Leaderboards
{
	public static class Leaderboard
	{
		public static void ReportScore(string board, int score)
		{
			if (score > BestScore(board)) PlayerPrefs.SetInt("Leaderboard." + board, score);
		}

		public static int BestScore(string board)
		{
			return PlayerPrefs.GetInt("Leaderboard." + board);
		}

		public static void Show(string board)
		{
			Debug.Log("Leaderboard " + board + ": best " + BestScore(board));
		}
	}
}
