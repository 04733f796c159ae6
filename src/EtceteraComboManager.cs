/// <summary>
/// Wraps Prime31's EtceteraAndroid review calls, so that the scheduled prompt and the immediate
/// prompt share one title and message.
/// </summary>
public class EtceteraComboManager
{
    const string ASK_REVIEW_TITLE = "Loving Photo Brain?";
    const string ASK_REVIEW_MSG = "Let us know what you like about the game.";

	const int LAUNCHES_UNTIL_PROMPT = 5;
	const int HOURS_UNTIL_FIRST_PROMP = 24;
	const int HOURS_BETWEEN_PROMPTS = 72;

	public static void ScheduleAskForReview ()
	{
        Prime31.EtceteraAndroid.askForReview( LAUNCHES_UNTIL_PROMPT, HOURS_UNTIL_FIRST_PROMP, HOURS_BETWEEN_PROMPTS, ASK_REVIEW_TITLE, ASK_REVIEW_MSG );
	}
	public static void AskForReview ()
	{
        Prime31.EtceteraAndroid.askForReviewNow( ASK_REVIEW_TITLE, ASK_REVIEW_MSG );
	}
	public static void ShowReviewpage ()
	{
		// Shows no dialog of its own and uses neither the title nor the message.
		Prime31.EtceteraAndroid.openReviewPageInPlayStore();
	}
	
}
