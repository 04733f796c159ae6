// Stand-in for Facebook's share: the post is a printed line, and it always succeeds.
using System;

namespace Facebook
{
	public static class FB
	{
		public static void Share(string message, Action onSuccess)
		{
			Console.WriteLine("Facebook post: " + message);
			onSuccess();
		}
	}
}
