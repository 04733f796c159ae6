using UnityEngine;

/// <summary>
/// Game state shared by the menus and the levels, the brain tiers, and level creation. Its members
/// are static; the scene object only wakes and starts it.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameMode gameMode;
	public static bool allowInput = true;
	public static bool isInGame;
	public static bool isFirstExtremeLevel = true;

	public static float screenRatio
	{
		get { return 1f * Screen.width / Screen.height; }
	}

	// One tier every LEVELS_PER_TIER levels; the last tier holds every level beyond.
	const int LEVELS_PER_TIER = 5;
	static readonly string[] brainNames = { "Goldfish Brain", "Mouse Brain", "Cat Brain", "Dog Brain", "Dolphin Brain", "Human Brain", "Genius Brain", "Super Brain" };

	void Awake () {
		// A launch starts in Classic.
		gameMode = GameMode.Classic;
	}

	void Start () {
		// Each launch counts toward the review prompt's launch threshold.
		EtceteraComboManager.ScheduleAskForReview();
	}

	static int Level2Tier(int level)
	{
		return System.Math.Min(level / LEVELS_PER_TIER, brainNames.Length - 1);
	}

	public static string Level2BrainName(int level)
	{
		return brainNames[Level2Tier(level)];
	}

	public static string Level2SpriteName(int level)
	{
		return "brain" + Level2Tier(level);
	}

	// Grows with the level and stays under 100.
	public static int Level2Percentage(int level)
	{
		return 99 - 99 / (level + 1);
	}

	public static void CreateLevel()
	{
		UIFrontpage.ToggleMenu("MainMenu", false);
		isInGame = true;
		allowInput = false;

		if(gameMode == GameMode.Extreme)
		{
			// A run continues from the Classic level.
			if(isFirstExtremeLevel)
			{
				ScoreManager.myScoreExtreme = ScoreManager.level;
				isFirstExtremeLevel = false;
			}
			UIFrontpage.ToggleTimer(true);
		}

		GameObject.Find("GameStage").AddComponent<WrongCard>();
	}

	public static void ShareToFacebook()
	{
		var level = ScoreManager.level;
		Facebook.FB.Share(string.Format("Level {0}: I have a {1}, better memory than {2}% of players.", level, Level2BrainName(level), Level2Percentage(level))
			, ()=>{ UIFrontpage.instance.OnPostLevelToWallSuccess(); });
	}
}
