// Stand-in for Prime31's Google Play Game Services plug-in (a sign-in service), not its code: it
// keeps the sign-in state and prints what it was asked. Nothing reaches Google.
using UnityEngine;

namespace Prime31
{
	public class PlayGameServices
	{
		static bool s_signedIn;

		public static bool isSignedIn()
		{
			return s_signedIn;
		}

		/// <summary>Sign-in answers at once and succeeds.</summary>
		public static void authenticate()
		{
			s_signedIn = true;
			Debug.Log("Play Games: signed in");
		}

		public static void signOut()
		{
			s_signedIn = false;
			Debug.Log("Play Games: signed out");
		}

		public static void showAchievements()
		{
			Debug.Log("Play Games: achievements shown");
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("Play Games: leaderboard " + leaderboardId + " shown");
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			Debug.Log("Play Games: score " + score + " submitted to " + leaderboardId);
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("Play Games: achievement " + achievementId + " unlocked");
		}
	}

	/// <summary>Prime31's Google+ buttons example; only hides its buttons.</summary>
	public class PlusButtonsAPIExample
	{
		public static PlusButtonsAPIExample mee = new PlusButtonsAPIExample();

		public void HideButtons()
		{
			Debug.Log("Play Games: Google+ buttons hidden");
		}
	}
}

// Google's Play Games plug-in, named by GSConfig and used for nothing there.
namespace GooglePlayGames
{
}

namespace GooglePlayGames.BasicApi
{
}
