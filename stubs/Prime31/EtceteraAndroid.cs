// Stand-in for Prime31's Etcetera plug-in on Android: the review dialog and the store page are
// printed lines; launches and prompt times are kept in PlayerPrefs.
using System;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		// Each call is a launch; the dialog shows once every threshold has passed.
		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message)
		{
			var now = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalHours;
			var launches = PlayerPrefs.GetInt("ReviewLaunches") + 1;
			PlayerPrefs.SetInt("ReviewLaunches", launches);
			if (launches == 1) PlayerPrefs.SetInt("ReviewFirstLaunch", now);

			if (launches >= launchesUntilPrompt
				&& now - PlayerPrefs.GetInt("ReviewFirstLaunch") >= hoursUntilFirstPrompt
				&& now - PlayerPrefs.GetInt("ReviewLastPrompt") >= hoursBetweenPrompts)
			{
				PlayerPrefs.SetInt("ReviewLastPrompt", now);
				askForReviewNow(title, message);
			}
		}

		public static void askForReviewNow(string title, string message)
		{
			Console.WriteLine("Review dialog: " + title + " " + message);
		}

		public static void openReviewPageInPlayStore()
		{
			Console.WriteLine("Play Store review page opened");
		}
	}
}
