/*
 * Signs the local user in on Start and records the result in loggedIn. It reports achievements at
 * full progress (100) and leaderboard scores, and the report callbacks ignore the outcome.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	public static SocialManager Instance { get; private set; }

	public bool loggedIn;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Social.localUser.Authenticate(success => loggedIn = success);
	}

	public void UnlockAchievement(string id)
	{
		Social.ReportProgress(id, 100, success => { });
	}

	public void AddLeaderboardScore(int score, string board)
	{
		Social.ReportScore(score, board, success => { });
	}
}
