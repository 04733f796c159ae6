/*
 * Switches the menu between Classic and Extreme mode and restyles it to match. ChangeMode sets
 * GameManager.gameMode, refreshes UIFrontpage, then recolours sprites, labels and buttons through
 * UpdateMenuTheme. SwitchMode flips the mode from a button press and then calls
 * AdsManager.ShowInterstitialAd. At Start, CheckExtremeModeUnlocked shows the mode button only
 * once the classic score reaches 25, and it offers a one-time unlock dialog whose confirmation
 * switches to Extreme. The static methods go through instance, which Awake sets.
 */
using UnityEngine;

public class UIGameModeSwitcher : MonoBehaviour {
	public static UIGameModeSwitcher instance;
	private const string PREF_EXTREME_NOTICE_SHOWN = "ExtremeMode";

	/// <summary>
	/// Stored in PlayerPrefs as 1 or 0, and GetInt returns 0 for a missing key, so a fresh install
	/// reads false.
	/// </summary>
	private static bool isExtremeNoticeShown
	{
		get { return PlayerPrefs.GetInt(PREF_EXTREME_NOTICE_SHOWN) == 1;}
		set { PlayerPrefs.SetInt(PREF_EXTREME_NOTICE_SHOWN, value ? 1 : 0);}
	}
	// UI Components
	public UISprite backgroundSprite;		//Title/Background/Background
	public UISprite gameModeButtonSprite;		//GameModeSwitcher/GameModeButtonSprite
	public UISprite levelBackgroundSprite;		//LevelBackgroundAndLabel/Children/LevelBackgroundSprite
	public UILabel brainLabel;					//LevelBackgroundAndLabel/Children/BrainLabel
	public UILabel topestLevelLabel;			//Title/TopestScoreLabel
	public UILabel levelLabel;					//LevelBackgroundAndLabel/Children/LevelLabel
	public UILabel startGameLabel;				//StartButton/Background/StartGameLabel
	public GameObject rankButtonGO;				//MainMenu/Buttons/RankButton
	public GameObject shareButtonGO;			//MainMenu/Buttons/ShareButton
	

	void Awake () {
		instance = this;
	}

	void Start () {
		CheckExtremeModeUnlocked();
	}

	public void SwitchMode()
	{
		var targetMode = GameManager.gameMode == GameMode.Classic ? GameMode.Extreme : GameMode.Classic;
		ChangeMode(targetMode);
		AdsManager.ShowInterstitialAd(true);
	}

	public static void ChangeMode(GameMode targetMode)
	{
		GameManager.gameMode = targetMode;
		UIFrontpage.UpdateMenu();
		UpdateMenuTheme(targetMode);
	}
	
	public static void UpdateMenuTheme(GameMode mode)
	{
		// Runs before the branch because the Extreme branch overwrites the brain label text that
		// UpdateMenu sets.
		UIFrontpage.UpdateMenu();

		if(mode == GameMode.Classic)
		{
			instance.backgroundSprite.spriteName = "bg";
			instance.gameModeButtonSprite.spriteName = "extremeOff";
			instance.levelBackgroundSprite.color = new Color(217/255f,85/255f,72/255f);
			instance.brainLabel.color = new Color(94/255f,101/255f,90/255f);
			instance.topestLevelLabel.color = new Color(94/255f,101/255f,90/255f);
			instance.levelLabel.color = new Color(249/255f,245/255f,218/255f);
			instance.startGameLabel.color = new Color(94/255f,101/255f,90/255f);
			instance.shareButtonGO.SetActive(true);
			// Classic shows Share and shifts Rank left to x -110, while Extreme hides Share and
			// centres Rank at x 0.
			instance.rankButtonGO.transform.localPosition = new Vector3(-110,-303.5f,0);
		}
		else
		{
			instance.backgroundSprite.spriteName = "extremeBG";
			instance.gameModeButtonSprite.spriteName = "extremeOn";
			instance.levelBackgroundSprite.color = new Color(253/255f,213/255f,113/255f);
			instance.brainLabel.color = new Color(186/255f,196/255f,179/255f);
			instance.brainLabel.text = "Extreme";
			instance.topestLevelLabel.color = new Color(186/255f,196/255f,179/255f);
			instance.levelLabel.color = new Color(41/255f,37/255f,37/255f);
			instance.startGameLabel.color = new Color(186/255f,196/255f,179/255f);
			instance.shareButtonGO.SetActive(false);
			instance.rankButtonGO.transform.localPosition = new Vector3(0,-303.5f,0);

			// Every time the Extreme theme is applied, the next extreme level is marked as the
			// first one.
			GameManager.isFirstExtremeLevel = true;
		}
	}

	public static void CheckExtremeModeUnlocked()
	{
		// A classic score of 24 hides the mode button; a score of 25 shows it and, on the first
		// such check only, also opens the unlock dialog.
		if(ScoreManager.myScoreClassic >= 25)
		{
			if(!isExtremeNoticeShown)
			{
				UIConfirm.Show("Extreme Mode!", "Congratulations! You have unlock Extreme Mode."
					, ()=>{ SwitchToExtremeMode();}
					, ConfirmButton.Yes);
				isExtremeNoticeShown = true;
			}
			instance.gameModeButtonSprite.gameObject.SetActive(true);
		}
		else
		{
			instance.gameModeButtonSprite.gameObject.SetActive(false);
		}
		
	}

	static void SwitchToExtremeMode()
	{
		ChangeMode(GameMode.Extreme);
	}
}
