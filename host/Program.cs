/*
 * Stands in for the engine's start. BuildScene creates the front page, the dialog, the hint, the
 * timer, the managers and the card prefab in code, then runs one frame. Main then reads one
 * command per line from standard input, passes each to Command, and prints the visible widgets
 * after each one until input ends. The tests call BuildScene, Command and PrintScreen directly, so
 * they take the same path. Scene state lives in the static Engine, which is why BuildScene wipes
 * it first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start, in the engine's place: builds the front page's scene in code, runs its first frame,
/// then reads one command a line and prints the screen after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// The prefs file sits beside the executable, so scores and launch counts carry over from
		// one run to the next.
		BuildScene(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		PrintScreen();
		for(string line; (line = Console.ReadLine()) != null;)
		{
			Command(line);
			PrintScreen();
		}
	}

	/// <summary>
	/// The scene, wired as the editor would; with no prefs file the prefs start empty and stay in memory.
	/// </summary>
	public static void BuildScene(string prefsFile)
	{
		// Clears objects, prefabs, coroutines and the clock, so each test's call starts from an
		// empty scene.
		Engine.Reset();
		// Opened before any component is added, because AddComponent calls Awake at once.
		PlayerPrefs.Open(prefsFile);

		var menu = new GameObject("MainMenu");
		var frontpage = menu.AddComponent<UIFrontpage>();
		var switcher = menu.AddComponent<UIGameModeSwitcher>();
		switcher.backgroundSprite = Widget<UISprite>("Background", menu, 0, 0);
		switcher.gameModeButtonSprite = Widget<UISprite>("GameModeButtonSprite", menu, 180, 340);
		switcher.levelBackgroundSprite = Widget<UISprite>("LevelBackgroundSprite", menu, 0, 100);
		// The chained assignment gives one shared label to both menu components.
		switcher.brainLabel = frontpage.brainLabel = Widget<UILabel>("BrainLabel", menu, 0, 20);
		switcher.topestLevelLabel = frontpage.topestLevelLabel = Widget<UILabel>("TopestScoreLabel", menu, 0, 300);
		switcher.levelLabel = frontpage.levelLabel = Widget<UILabel>("LevelLabel", menu, 0, 100);
		switcher.startGameLabel = frontpage.startGameLabel = Widget<UILabel>("StartGameLabel", menu, 0, -200);
		frontpage.brainSprite = Widget<UISprite>("BrainSprite", menu, 0, 180);
		switcher.rankButtonGO = Widget<UILabel>("RankButton", menu, -110, -303.5f).gameObject;
		switcher.shareButtonGO = Widget<UILabel>("ShareButton", menu, 110, -303.5f).gameObject;
		switcher.rankButtonGO.GetComponent<UILabel>().text = "Rank";
		switcher.shareButtonGO.GetComponent<UILabel>().text = "Share";
		switcher.backgroundSprite.spriteName = "bg";
		switcher.levelBackgroundSprite.spriteName = "levelBackground";
		switcher.gameModeButtonSprite.spriteName = "extremeOff";

		new GameObject("GameStage");

		var dialog = new GameObject("Confirm").AddComponent<UIConfirm>();
		// Starts at (1500, 1500), outside the 450 by 800 screen, and child positions add to it, so
		// PrintScreen skips the whole dialog.
		dialog.transform.localPosition = Vector3.one * 1500f;
		dialog.titleLabel = Widget<UILabel>("TitleLabel", dialog.gameObject, 0, 100);
		dialog.messageLabel = Widget<UILabel>("MessageLabel", dialog.gameObject, 0, 0);
		// One button for each ConfirmButton name, made in enum order, so UIConfirm.Show can index
		// buttonGOs by the enum's value.
		dialog.buttonGOs = Enum.GetNames(typeof(ConfirmButton)).Select(name => Widget<UILabel>(name, dialog.gameObject, 0, -100)).Select(label => label.gameObject).ToArray();
		foreach(var button in dialog.buttonGOs) button.GetComponent<UILabel>().text = button.name;
		Widget<UILabel>("Close", dialog.gameObject, 0, -150).text = "Close";

		// These two have no parent and start inactive, which hides them from PrintScreen and
		// GameObject.Find.
		frontpage.hintRemoverGO = Widget<UILabel>("HintRemover", null, 0, 350).gameObject;
		frontpage.hintRemoverGO.SetActive(false);
		frontpage.timerGO = Widget<UILabel>("Timer", null, 180, 380).gameObject;
		frontpage.timerGO.GetComponent<UILabel>().text = "Timer";
		frontpage.timerGO.SetActive(false);

		new GameObject("AdsManager").AddComponent<AdsManager>();
		new GameObject("GameManager").AddComponent<GameManager>();

		// Tagged Card, then taken out of the scene by Resources.Add, so FindGameObjectsWithTag
		// skips it and Resources.Load finds it as PokerCard.
		var card = Widget<UISprite>("PokerCard", null, 0, 0).gameObject;
		card.tag = "Card";
		Resources.Add(card);

		// A zero-length frame runs Start on every component above and leaves the clock at 0.00.
		Engine.Frame(0);
	}

	/// <summary>
	/// Creates the object under parent, or at the root when parent is null, at local position (x,
	/// y, 0).
	/// </summary>
	static T Widget<T>(string name, GameObject parent, float x, float y) where T : UIWidget, new()
	{
		var widget = new GameObject(name).AddComponent<T>();
		widget.transform.parent = parent == null ? null : parent.transform;
		widget.transform.localPosition = new Vector3(x, y, 0);
		return widget;
	}

	/// <summary>
	/// "object method [tapped]" sends that message as an NGUI button does, to a scene object or else
	/// to a static class; "wait seconds" runs the engine that long.
	/// </summary>
	public static void Command(string line)
	{
		// A line of fewer than two words does nothing. The wait value is parsed with the invariant
		// culture, so "1.1" always works.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length < 2) return;
		try
		{
			if(words[0] == "wait")
			{
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			}
			// The first word is tried both as an active object's name and as a type in the game's
			// assembly; if both exist, the object wins.
			var target = GameObject.Find(words[0]);
			var type = typeof(GameManager).Assembly.GetType(words[0]);
			// The third word names the object passed as the message's argument, as
			// PickCard(GameObject) expects.
			var tapped = words.Length > 2 ? GameObject.Find(words[2]) : null;
			if(target == null && type == null) Console.WriteLine("No object named " + words[0]);
			else if(words.Length > 2 && tapped == null) Console.WriteLine("No object named " + words[2]);
			else if(target != null) target.SendMessage(words[1], tapped);
			else type.GetMethod(words[1]).Invoke(null, null);
			// Runs Start on any component the command added, such as the level that CreateLevel
			// puts on GameStage.
			Engine.Frame(0);
		}
		catch(Exception e)
		{
			// Reflection wraps an exception thrown by the invoked method, so the inner message is
			// printed.
			Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
		}
	}

	// Each widget inside the screen whose object is active and which is enabled.
	public static void PrintScreen()
	{
		Console.WriteLine("--- screen at " + Engine.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach(var go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var widget = go.GetComponent<UIWidget>();
			var position = go.transform.position;
			// On the 450 by 800 screen, a widget is listed only when its world position has |x| at
			// most 225 and |y| at most 400.
			if(widget == null || !widget.enabled || Math.Abs(position.x) > Screen.width / 2f || Math.Abs(position.y) > Screen.height / 2f) continue;
			var label = widget as UILabel;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} ({2}, {3})", go.name, label != null ? label.text : ((UISprite)widget).spriteName, position.x, position.y));
		}
	}
}
