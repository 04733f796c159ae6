/*
 * Drives the game end to end through Program. Each test builds a fresh scene with in-memory prefs,
 * sends command lines as a player would, and then checks widgets, statics, prefs and printed text.
 * Lines printed by the stubs, such as ads, posts, review dialogs and leaderboards, are captured in
 * a buffer and checked as strings. Answer and Wrong work only while a level is in progress.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The engine's scene and the game's state are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the scene that host/ builds, with empty prefs, and types commands at it.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// xUnit makes a new instance for each test, so every test gets its own output buffer and
		// its own rebuilt scene.
		Console.SetOut(output);
		// A null file keeps prefs in memory, and Open clears them, so every test starts with no
		// scores.
		Program.BuildScene(null);
	}

	/// <summary>
	/// Searches every scene object, active or not, unlike GameObject.Find; prefabs taken out by
	/// Resources.Add are not found.
	/// </summary>
	static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }
	static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
	static GameObject[] Cards() { return GameObject.FindGameObjectsWithTag("Card"); }
	/// <summary>
	/// The answer's text equals the card's name, since PickCard parses card.name as the id.
	/// </summary>
	static string Answer() { return MemoryGame.current.correctAnswers[0].ToString(); }
	static string Wrong() { return Cards().First(card => card.name != Answer()).name; }
	/// <summary>
	/// Each line also runs a zero-length frame inside Command.
	/// </summary>
	static void Run(params string[] lines) { foreach(var line in lines) Program.Command(line); }

	string TakeOutput()
	{
		var text = output.ToString();
		// Clears the buffer, so the next TakeOutput sees only newer lines.
		output.GetStringBuilder().Clear();
		return text;
	}

	[Fact]
	public void LaunchShowsTheFrontPage()
	{
		// The empty classic board gives 0. The level is myScoreClassic + 1 = 1, and tier min(1 /
		// 5, 7) = 0 gives the first brain name and brain0.
		Assert.Equal("Worlds Highest Level: 0", Text("TopestScoreLabel"));
		Assert.Equal("1", Text("LevelLabel"));
		Assert.Equal("Goldfish Brain", Text("BrainLabel"));
		Assert.Equal("brain0", Find("BrainSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Next Level", Text("StartGameLabel"));
		// GameManager.Start ran in the first frame and counted one launch.
		Assert.Equal(1, PlayerPrefs.GetInt("ReviewLaunches"));
		Assert.False(Find("GameModeButtonSprite").activeSelf);
		Assert.DoesNotContain("Banner", output.ToString());
	}

	[Fact]
	public void ClassicLevelIsWonByTheExtraCardOnly()
	{
		Run("MainMenu StartGame");
		var sprites = Cards().Select(card => card.GetComponent<UISprite>()).ToArray();
		Assert.Equal(4, sprites.Select(sprite => sprite.spriteName).Distinct().Count());
		Assert.False(Find(Answer()).GetComponent<UISprite>().enabled);
		Assert.Single(sprites, sprite => !sprite.enabled);

		// Picked before the question is hidden: ignored.
		Run("GameStage PickCard " + Answer());
		// The level survives the early pick because PickCard returns while allowInput is false,
		// and only HideQuestion sets it true.
		Assert.NotNull(MemoryGame.current);

		// Level 1 shows the question for (2 + 1 × 0.2) × allowTimeModifier seconds, which is 2.2 s
		// when the modifier stays 1. The hint then stays for 3 s, so it is still up at 3.
		Run("wait 3");
		Assert.All(sprites, sprite => Assert.True(sprite.enabled));
		Assert.True(Find("HintRemover").activeSelf);
		Assert.Equal("Find the Extra Card", Text("HintRemover"));

		var answer = Find(Answer()).transform;
		var y = answer.localPosition.y;
		Run("GameStage PickCard " + Wrong());
		Assert.Equal(y + 30, answer.localPosition.y);
		// LoseCoroutine waits ANSWER_SECONDS = 1 before hiding the answer and ending the level, so
		// 1.1 s passes it.
		Run("wait 1.1");
		Assert.Equal(y, answer.localPosition.y);
		Assert.Empty(Cards());
		Assert.Equal(Vector3.zero, Find("MainMenu").transform.localPosition);
		// A loss leaves myScoreClassic alone, so the next level is still 1.
		Assert.Equal("1", Text("LevelLabel"));

		Run("MainMenu StartGame", "wait 3");
		Run("GameStage PickCard " + Answer());
		// The win stores difficulty 1 as myScoreClassic and reports it, so the next level is 2 and
		// the classic best is 1.
		Assert.Null(MemoryGame.current);
		Assert.Equal("2", Text("LevelLabel"));
		Assert.Equal("Worlds Highest Level: 1", Text("TopestScoreLabel"));
	}

	[Fact]
	public void DealIsCappedByTheScreen()
	{
		// Level 27 is played here, since level is myScoreClassic + 1.
		ScoreManager.myScoreClassic = 26;
		Run("MainMenu StartGame");
		Assert.Equal(12, Cards().Length);
		Run("MainMenu DoDebugWin");
	}

	[Fact]
	public void HideHintHidesItAtOnce()
	{
		Run("MainMenu StartGame", "wait 3", "MainMenu HideHint");
		Assert.False(Find("HintRemover").activeSelf);
		Run("MainMenu DoDebugWin");
	}

	[Fact]
	public void DebugWinPassesTheLevel()
	{
		Run("MainMenu StartGame", "MainMenu DoDebugWin");
		Assert.Equal(1, ScoreManager.myScoreClassic);
		Assert.Equal("2", Text("LevelLabel"));
	}

	[Fact]
	public void SwitchModeChangesTheThemeAndForcesAnInterstitial()
	{
		Run("MainMenu SwitchMode", "wait 0.3");
		Assert.Equal(GameMode.Extreme, GameManager.gameMode);
		Assert.Equal("extremeBG", Find("Background").GetComponent<UISprite>().spriteName);
		Assert.Equal("extremeOn", Find("GameModeButtonSprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Extreme", Text("BrainLabel"));
		Assert.Equal(new Color(41/255f, 37/255f, 37/255f), Find("LevelLabel").GetComponent<UILabel>().color);
		Assert.False(Find("ShareButton").activeSelf);
		Assert.Equal(0, Find("RankButton").transform.localPosition.x);
		Assert.Contains("Interstitial ad on screen", output.ToString());

		Run("MainMenu SwitchMode");
		Assert.Equal("bg", Find("Background").GetComponent<UISprite>().spriteName);
		Assert.Equal("Goldfish Brain", Text("BrainLabel"));
		Assert.True(Find("ShareButton").activeSelf);
		Assert.Equal(-110, Find("RankButton").transform.localPosition.x);
	}

	[Fact]
	public void ExtremeRunGoesOnUntilAWrongPick()
	{
		// Level 10 comes next; the first Extreme level copies it into myScoreExtreme, and a win
		// raises that to 11.
		ScoreManager.myScoreClassic = 9;
		Run("MainMenu SwitchMode");
		Assert.Equal("Continue from Level 10", Text("StartGameLabel"));
		Run("MainMenu StartGame");
		Assert.Equal(9, Cards().Length);
		Assert.True(Find("Timer").activeSelf);

		Run("MainMenu DoDebugWin");
		Assert.Equal(11, ScoreManager.myScoreExtreme);
		Assert.Equal(9, Cards().Length);
		// The leaderboard stub keeps only a higher score, so the best is the 11 just reported.
		Assert.Equal(11, GameCenterPlayGamesManager.BestScore(GameMode.Extreme));

		// Level 11 shows the question for 2 + 11 × 0.2 = 4.2 s when the modifier is 1, so after 5
		// s picks count.
		Run("wait 5", "GameStage PickCard " + Wrong(), "wait 1.1");
		Assert.Null(MemoryGame.current);
		Assert.False(Find("Timer").activeSelf);
		Assert.Equal("11", Text("LevelLabel"));
		// The wrong pick reset the flag, so the next run starts again from the Classic level.
		Assert.True(GameManager.isFirstExtremeLevel);
		Assert.Equal(9, ScoreManager.myScoreClassic);
	}

	[Fact]
	public void ExtremeUnlocksAtTwentyFiveWithOneNotice()
	{
		// Level 25 is played, and the win stores 25, which unlocks Extreme.
		ScoreManager.myScoreClassic = 24;
		Run("MainMenu StartGame", "MainMenu DoDebugWin");
		Assert.True(Find("GameModeButtonSprite").activeSelf);
		Assert.Equal("Extreme Mode!", Text("TitleLabel"));
		Assert.True(Find("Yes").activeSelf);

		Run("Confirm Confirm");
		Assert.Equal(GameMode.Extreme, GameManager.gameMode);
		Assert.NotEqual(Vector3.zero, Find("Confirm").transform.localPosition);
		UIGameModeSwitcher.CheckExtremeModeUnlocked();
		// A second check leaves the dialog away, so the notice appears once.
		Assert.NotEqual(Vector3.zero, Find("Confirm").transform.localPosition);
	}

	[Fact]
	public void RankShowsTheCurrentModesLeaderboard()
	{
		Run("MainMenu ShowRank", "MainMenu SwitchMode", "MainMenu ShowRank");
		Assert.Contains("Leaderboard classic", output.ToString());
		Assert.Contains("Leaderboard extreme", output.ToString());
	}

	[Fact]
	public void ShareAsksThenPostsTheLevel()
	{
		Run("MainMenu ShowFacebookShare");
		Assert.Equal("Level 1", Text("TitleLabel"));
		Assert.True(Find("Share").activeSelf);
		Run("Confirm Confirm");
		Assert.Contains("Facebook post: Level 1", output.ToString());
		// The Facebook stub calls its success callback at once, and the notice then hides itself
		// within 2.1 s.
		Assert.Equal("Posed", Text("MessageLabel"));
		Assert.Equal(Vector3.zero, Find("Confirm").transform.localPosition);
		Run("wait 2.1");
		Assert.NotEqual(Vector3.zero, Find("Confirm").transform.localPosition);
	}

	[Fact]
	public void InterstitialsFollowTheGameCount()
	{
		// A forced ad starts the count again; with the multiplier at 2 the tenth game shows the next.
		AdsManager.numGamesAdMultiplier = 2;
		AdsManager.ShowInterstitialAd(true);
		Assert.True(AdsManager.isInterstitialAdOn);
		Engine.Run(0.3f);
		Assert.False(AdsManager.isInterstitialAdOn);
		Assert.Contains("Interstitial ad on screen", TakeOutput());
		for(var game = 1; game <= 10; game++)
		{
			Run("MainMenu StartGame", "MainMenu DoDebugWin", "wait 0.3");
			Assert.Equal(game == 10, TakeOutput().Contains("Interstitial ad on screen"));
		}

		// A failed load is not shown, even when forced.
		Run("MainMenu StartGame", "MainMenu DoDebugWin");
		// Called directly to act as a failed load.
		AdsManager.HandleInterstitialFailedToLoad(null, new AdFailedToLoadEventArgs { Message = "no fill" });
		Run("MainMenu SwitchMode", "wait 0.3");
		Assert.DoesNotContain("Interstitial", TakeOutput());

		AdsManager.HandleInterstitialLoaded(null, EventArgs.Empty);
		AdsManager.RemoveAds();
		Run("MainMenu SwitchMode", "wait 0.3");
		Assert.DoesNotContain("Interstitial", TakeOutput());
	}

	[Fact]
	public void ReviewIsAskedAfterFiveLaunchesAndADay()
	{
		// The launch was the first; four more make five, but a day has not passed.
		for(var launch = 2; launch <= 5; launch++) EtceteraComboManager.ScheduleAskForReview();
		Assert.DoesNotContain("Review dialog", TakeOutput());
		// Moving the first launch back 24 hours passes the hours-until-first-prompt check, which
		// compares now minus the first launch.
		PlayerPrefs.SetInt("ReviewFirstLaunch", PlayerPrefs.GetInt("ReviewFirstLaunch") - 24);
		EtceteraComboManager.ScheduleAskForReview();
		Assert.Contains("Review dialog: Loving Photo Brain?", TakeOutput());
		// The prompt just set ReviewLastPrompt to now, so the hours-between-prompts check fails.
		EtceteraComboManager.ScheduleAskForReview();
		Assert.DoesNotContain("Review dialog", TakeOutput());

		EtceteraComboManager.AskForReview();
		EtceteraComboManager.ShowReviewpage();
		Assert.Contains("Review dialog", output.ToString());
		Assert.Contains("Play Store review page opened", output.ToString());
	}

	[Fact]
	public void ToggleMenuMovesMenusAndMainMenuEndsTheGame()
	{
		UIFrontpage.ToggleMenu("MainMenu", false);
		Assert.Equal(Vector3.one * 1500f, Find("MainMenu").transform.localPosition);
		GameManager.allowInput = false;
		GameManager.isInGame = true;
		UIGameModeSwitcher.ChangeMode(GameMode.Extreme);
		UIFrontpage.ToggleTimer(true);

		UIFrontpage.ToggleMenu("MainMenu");
		Assert.Equal(Vector3.zero, Find("MainMenu").transform.localPosition);
		Assert.True(GameManager.allowInput);
		Assert.False(GameManager.isInGame);
		Assert.False(Find("Timer").activeSelf);
		// An unknown menu name finds no object and throws.
		Assert.Throws<NullReferenceException>(() => UIFrontpage.ToggleMenu("Nowhere"));
	}

	[Fact]
	public void ViewportShowsTheRectangleBetweenItsMarkers()
	{
		var source = new GameObject("SourceCamera") { tag = "MainCamera" }.AddComponent<Camera>();
		// A size of 400 makes one world unit one pixel, since 800 / (2 × 400) = 1. TopLeft (-125,
		// 100) maps to screen (100, 500) and BottomRight (-25, -200) to (200, 200), which gives
		// the rect asserted below.
		source.orthographicSize = Screen.height / 2;
		var viewport = new GameObject("Viewport");
		var camera = viewport.AddComponent<Camera>();
		var ui = viewport.AddComponent<UIViewport>();
		ui.topLeft = new GameObject("TopLeft").transform;
		ui.topLeft.localPosition = new Vector3(-125, 100, 0);
		ui.bottomRight = new GameObject("BottomRight").transform;
		ui.bottomRight.localPosition = new Vector3(-25, -200, 0);

		Engine.Frame(0);
		Assert.Equal(new Rect(100f/450, 200f/800, 100f/450, 300f/800), camera.rect);
		Assert.Equal(300f/800, camera.orthographicSize);
		Assert.True(camera.enabled);

		ui.topLeft.gameObject.SetActive(false);
		// With a marker inactive the camera is turned off.
		Engine.Frame(0);
		Assert.False(camera.enabled);
	}

	[Fact]
	public void MakePixelPerfectShrinksIntoTheBoxKeepingTheAspect()
	{
		var wide = new GameObject("Wide").AddComponent<UISprite>();
		wide.width = 200;
		var tall = new GameObject("Tall").AddComponent<UISprite>();
		tall.height = 300;
		var small = new GameObject("Small").AddComponent<UISprite>();
		small.width = small.height = 50;

		// The stub's MakePixelPerfect changes nothing, so only the helper resizes. Wide is 200 by
		// 100 at 2:1 and fits as 100 by 50. Tall is 100 by 300 and becomes 33 by 100, because 100
		// / 3 is truncated. Small already fits and keeps 50 by 50.
		UIWidgetHelper.MakePixelPerfect(wide, 100, 100);
		UIWidgetHelper.MakePixelPerfect(tall, 100, 100);
		UIWidgetHelper.MakePixelPerfect(small, 100, 100);
		Assert.Equal((100, 50), (wide.width, wide.height));
		Assert.Equal((33, 100), (tall.width, tall.height));
		Assert.Equal((50, 50), (small.width, small.height));
	}
}
