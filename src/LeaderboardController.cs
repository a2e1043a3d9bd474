/*
 * Static helpers for one Google Play Games leaderboard. ReportScore submits only when the player
 * is already signed in and silently skips otherwise. Show signs the player in first if needed and
 * opens the leaderboard UI only when sign-in succeeds.
 */
using GooglePlayGames;
using UnityEngine;

public class LeaderboardController
{

	public LeaderboardController()
	{

	}

	public static void ReportScore(long score)
	{
		string leaderboardID = "LEADERBOARD_ID";
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			// No sign-in is attempted here, so scores from an unauthenticated session are dropped.
			return;
		}

		GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, (bool success) =>
		{
			if (success)
			{
			}
			else
			{
				Debug.Log("Report Score Failed!");
			}
		});
	}

	// Call it when you are ready to show the leaderboard.
	public static void Show()
	{
		string leaderboardID = "LEADERBOARD_ID";
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool success) =>
			{
				if (success)
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
				}
				else
				{
					Debug.Log("Leaderboard login failed!");
				}

			});
		}
		else 
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID); 
		}
	}
		
} // end of class LeaderboardController
