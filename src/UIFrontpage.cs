/*
 * Drives the front-page menu, with static methods reaching the scene's UIFrontpage through
 * instance, which Awake sets, so they must not run before it. UpdateMenu fills the labels and
 * brain sprite from ScoreManager according to GameManager.gameMode, and it runs once at Start.
 * Button handlers forward to GameManager, MemoryGame.current, UIConfirm or the leaderboards.
 * ToggleMenu shows a menu by moving it to the origin and hides it by moving it 1500 units away.
 */
using UnityEngine;

public class UIFrontpage : MonoBehaviour {
	public static UIFrontpage instance;

	public UILabel brainLabel;
	public UILabel topestLevelLabel;
	public UILabel levelLabel;
	public UILabel startGameLabel;

	public UISprite brainSprite;
	public GameObject hintRemoverGO;
	public GameObject timerGO;

	void Awake () {
		instance = this;
	}

	void Start()
	{
		UpdateMenu();
	}

	public static void UpdateMenu()
	{
		instance.topestLevelLabel.text = string.Format("Worlds Highest Level: {0}", ScoreManager.topestScore);

		// Classic shows the classic level, and any other mode shows the extreme score; for
		// example, Extreme with myScoreExtreme 7 shows 7 and the brain name for level 7.
		var level 	= GameManager.gameMode == GameMode.Classic ? ScoreManager.level : ScoreManager.myScoreExtreme;
		instance.brainLabel.text 	= GameManager.Level2BrainName(level);
		instance.levelLabel.text 	= level.ToString();

		instance.startGameLabel.text = GameManager.gameMode == GameMode.Classic ? "Next Level" : "Continue from Level " + ScoreManager.level;

		instance.brainSprite.spriteName = GameManager.Level2SpriteName(level);
		instance.brainSprite.MakePixelPerfect();
	}

	public void ShowRank()
	{
		if(GameManager.gameMode == GameMode.Classic)
		{
			GameCenterPlayGamesManager.ShowClassicLeaderboard();
		}
		else
		{
			GameCenterPlayGamesManager.ShowExtremeLeaderboard();
		}

	}
	//show 自己的小腦等級
	public void ShowFacebookShare()
	{
		UIConfirm.Show("Level " + ScoreManager.level
			, string.Format("You have a {0} and you have better memory than {1}% of players on this planet.", GameManager.Level2BrainName(ScoreManager.level), GameManager.Level2Percentage(ScoreManager.level))
			, ()=>{GameManager.ShareToFacebook(); }
		, ConfirmButton.Share);
	}
	public void OnPostLevelToWallSuccess()
	{
		UIConfirm.ShowNotice(string.Empty, "Posed", 2);
	}

	public void HideHint()
	{
		MemoryGame.current.StopShowHintCoroutine();
	}
	
	public void StartGame()
	{
		GameManager.CreateLevel();
	}
	
	public void DoDebugWin()
	{
		if(MemoryGame.current != null)
		{
			MemoryGame.current.DoDebugWin();
		}
		
	}
	
	public static void ToggleHintRemover(bool isShown = true)
	{
		instance.hintRemoverGO.SetActive(isShown);
	}
	
	/// <summary>
	/// 1 GameObject -> only one background
	/// </summary>
	/// <param name="goName">Go name.</param>
	/// <param name="isShown">If set to <c>true</c> is shown.</param>
	public static Transform ToggleMenu(string goName, bool isShown = true)
	{
		// Showing the main menu also restores input, marks the game as not running and, in
		// Extreme, hides the timer.
		if(goName == "MainMenu" && isShown)
		{
			GameManager.allowInput						= true;
			GameManager.isInGame						= false;
			if(GameManager.gameMode == GameMode.Extreme)
			{
				UIFrontpage.ToggleTimer(false);
			}
		}
		
		var go = GameObject.Find(goName).transform;
		// Moving the menu instead of deactivating it keeps the object active, so later
		// GameObject.Find calls by name can still locate it.
		go.localPosition = isShown ? Vector3.zero : Vector3.one * 1500f;
		return go;
	}
	
	public static void ToggleTimer(bool isShown)
	{
		instance.timerGO.SetActive(isShown);
	}
}
