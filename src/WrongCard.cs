/*
 * Runs a memory round where the player must find the one extra card. Start sets allowTimeModifier
 * to 1.15 before base.Start, then deals the cards. DoWrongCard deals distinct random cards from a
 * 52-card deck onto GameStage, raising the count with difficulty and capping it at how many cards
 * fit on screen, and records the last card dealt as the answer while hiding it. When the question
 * hides, every card is revealed and positions are randomly swapped. ShowAnswer and HideAnswer
 * raise and lower the answer card by 30 units.
 */
using UnityEngine;

public class WrongCard : MemoryGame {
	protected override void Start () {
		allowTimeModifier = 1.15f;
		base.Start();
		DoWrongCard();
	}
	
	void DoWrongCard()
	{
		int amount = 0;
		if(GameManager.gameMode == GameMode.Classic)
		{
			// Integer division applies, so difficulty 7 gives 4+2=6 cards in Classic and 4+3=7 in
			// Extreme.
			amount = 4 + difficulty/3;
		}
		else
		{
			amount = 4 + difficulty/2;
		}
		
		int margin = 10;
		int maxWidthCardsCount 	= Mathf.FloorToInt(((800*GameManager.screenRatio)-margin)/(96+margin))-1;
		// (800-10)/138 floors to 5, and subtracting 1 gives 4 rows.
		int maxHeightCardsCount 	= Mathf.FloorToInt((800-margin)/(128+margin))-1;
		int maxCardsCount = maxWidthCardsCount * maxHeightCardsCount;
		amount = amount > maxCardsCount ? maxCardsCount : amount;

		var allIds = new System.Collections.Generic.List<int>();
		
		for(var i = 0; i < 52; i++) 
		{
			allIds.Add(i);
		}
		
		string[] pokerColors = new string[]{ "spade", "heart", "diamond", "club" };
		
		float firstCard_x 	= ((amount-1)>maxWidthCardsCount ? maxWidthCardsCount : amount-1) * (96 + margin)/-2;
		float firstCard_y 	= Mathf.Floor(amount/maxWidthCardsCount)*(128 + margin)/2;
		
		int counter = 0;
		int rowIndex = 0;
		
		for(var i = 0; i < amount; i++)
		{
			int index = Random.Range(0, allIds.Count);
			int id = allIds[index];
			allIds.RemoveAt(index);
			
			string pokerColor = pokerColors[id / 13];
			// Ids 0–12 are spades, 13–25 hearts and so on; within a suit, id 0 gives number 2, id
			// 11 gives 13 and id 12 gives 1.
			int pokerNumber = ((id + 1) % 13) + 1;
			
			// Instantiate card
			GameObject card = Instantiate(Resources.Load("PokerCard")) as GameObject;
			card.name = id.ToString();
			card.transform.parent = GameObject.Find("GameStage").transform;
			card.transform.localPosition = new Vector3(firstCard_x + (counter++) * (96 + margin), firstCard_y + (128 + margin/2) * rowIndex, 0);
			card.transform.localScale = new Vector3(96, 128, 1);
			if(counter > maxWidthCardsCount)
			{
				rowIndex --;
				counter = 0;
			}
			
			card.GetComponent<UISprite>().spriteName = pokerColor + " (" + pokerNumber + ")";
			
			//Wrongcard specific
			if(i == amount - 1)
			{
				// The last card dealt is the only answer and starts hidden, so it is absent while
				// the question is shown.
				correctAnswers.Add(id);
				card.GetComponent<UISprite>().enabled = false;
			}
		}
		
		//Wrongcard specific
		hint = "Find the Extra Card";
	}
	
	void ShuffleDisplayCards()
	{
		GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
		foreach (GameObject card in cards)
		{
			card.GetComponent<UISprite>().enabled = true;
			Vector3 cardPosition = card.transform.position;
			GameObject targetCard = cards[Random.Range(0, cards.Length)];
			card.transform.position = targetCard.transform.position;
			targetCard.transform.position = cardPosition;
		}
	}
	
	protected override void HideQuestion()
	{
		base.HideQuestion();
		ShuffleDisplayCards();
	}
	
	protected override void HideAnswer()
	{
		GameObject.Find(correctAnswers[0].ToString()).transform.localPosition -= Vector3.up*30f;
	}
	
	protected override void ShowAnswer()
	{
		GameObject.Find(correctAnswers[0].ToString()).transform.localPosition += Vector3.up*30f;
	}
}
