// Stands in for the Google Play game services plugin (gameServicesManager): sign-in, leaderboard and
// achievements, kept in memory and printed instead of shown.
using System.Collections.Generic;
using UnityEngine;

public class gameServicesManager
{
	private static gameServicesManager instance;
	private bool loggedIn;
	private int bestScore;
	private readonly List<string> achievements = new List<string>();

	public static gameServicesManager getInstance()
	{
		if (instance == null)
		{
			instance = new gameServicesManager();
		}
		return instance;
	}

	public void authenticateUser()
	{
		loggedIn = true;
		Debug.Log("Game services: signed in");
	}

	public bool isUserLoggedIn()
	{
		return loggedIn;
	}

	public void submitScore(int score)
	{
		if (score > bestScore)
		{
			bestScore = score;
		}
		Debug.Log("Game services: score " + score + " posted");
	}

	public void unlockAchievement(string id)
	{
		if (!achievements.Contains(id))
		{
			achievements.Add(id);
		}
		Debug.Log("Game services: achievement " + id + " unlocked");
	}

	public void showLeaderBoardUI()
	{
		Debug.Log("Leaderboard: best score " + bestScore);
	}

	public void showAchievementsUI()
	{
		Debug.Log("Achievements: " + (achievements.Count == 0 ? "none unlocked" : string.Join(", ", achievements)));
	}
}
