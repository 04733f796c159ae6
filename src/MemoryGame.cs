using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every level: shows the question for a time that grows with difficulty, then hides it,
/// shows the hint and takes one pick. current is the level being played.
/// </summary>
public abstract class MemoryGame : MonoBehaviour {
	public static MemoryGame current;

	public float allowTimeModifier = 1f;
	public int difficulty;
	public List<int> correctAnswers = new List<int>();
	public string hint;

	const float QUESTION_SECONDS = 2f;
	const float QUESTION_SECONDS_PER_DIFFICULTY = 0.2f;
	const float HINT_SECONDS = 3f;
	const float ANSWER_SECONDS = 1f;

	Coroutine showHintCoroutine;

	protected virtual void Start () {
		current = this;
		difficulty = GameManager.gameMode == GameMode.Classic ? ScoreManager.level : ScoreManager.myScoreExtreme;
		StartCoroutine(QuestionCoroutine());
	}

	IEnumerator QuestionCoroutine()
	{
		yield return new WaitForSeconds((QUESTION_SECONDS + difficulty * QUESTION_SECONDS_PER_DIFFICULTY) * allowTimeModifier);
		HideQuestion();
	}

	protected virtual void HideQuestion()
	{
		GameManager.allowInput = true;
		showHintCoroutine = StartCoroutine(ShowHintCoroutine());
	}

	IEnumerator ShowHintCoroutine()
	{
		UIFrontpage.instance.hintRemoverGO.GetComponent<UILabel>().text = hint;
		UIFrontpage.ToggleHintRemover(true);
		yield return new WaitForSeconds(HINT_SECONDS);
		UIFrontpage.ToggleHintRemover(false);
	}

	public void StopShowHintCoroutine()
	{
		if(showHintCoroutine != null) StopCoroutine(showHintCoroutine);
		UIFrontpage.ToggleHintRemover(false);
	}

	protected abstract void ShowAnswer();
	protected abstract void HideAnswer();

	// The card's button sends itself; its name is the card's id.
	public void PickCard(GameObject card)
	{
		if(!GameManager.allowInput) return;
		GameManager.allowInput = false;

		if(correctAnswers.Contains(int.Parse(card.name)))
		{
			Win();
		}
		else
		{
			StartCoroutine(LoseCoroutine());
		}
	}

	public void DoDebugWin()
	{
		Win();
	}

	void Win()
	{
		if(GameManager.gameMode == GameMode.Classic)
		{
			ScoreManager.myScoreClassic = difficulty;
			GameCenterPlayGamesManager.ReportScore(GameMode.Classic, ScoreManager.myScoreClassic);
			EndLevel();
			BackToFrontpage();
		}
		else
		{
			// An Extreme run goes straight on to its next level.
			ScoreManager.myScoreExtreme++;
			GameCenterPlayGamesManager.ReportScore(GameMode.Extreme, ScoreManager.myScoreExtreme);
			EndLevel();
			GameManager.CreateLevel();
		}
	}

	IEnumerator LoseCoroutine()
	{
		ShowAnswer();
		yield return new WaitForSeconds(ANSWER_SECONDS);
		HideAnswer();

		// A wrong pick ends an Extreme run.
		if(GameManager.gameMode == GameMode.Extreme) GameManager.isFirstExtremeLevel = true;
		EndLevel();
		BackToFrontpage();
	}

	// Counts a game, then clears the level's cards and this component.
	void EndLevel()
	{
		AdsManager.IncrementInterstitialAdCounter();
		StopShowHintCoroutine();
		foreach(var card in GameObject.FindGameObjectsWithTag("Card")) Destroy(card);
		Destroy(this);
		current = null;
	}

	static void BackToFrontpage()
	{
		UIFrontpage.ToggleMenu("MainMenu");
		UIFrontpage.UpdateMenu();
		UIGameModeSwitcher.CheckExtremeModeUnlocked();
		AdsManager.ShowInterstitialAd();
	}
}
