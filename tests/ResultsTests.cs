/*
 * Drives the game through the GameTest harness to check the bonus screen, best-score and best-time
 * bookkeeping, leaderboard posting and achievement unlocks, reading results from game fields, the
 * save file and the Social.achievements and Social.scores records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests : GameTest
{
	/// <summary>
	/// Shared prefix of the achievement and leaderboard ids; tests append a two-character suffix.
	/// </summary>
	const string Id = "CgkItIbG_5QOEAIQ";

	/// <summary>
	/// Counts reports of id, so 0 means not reported and 1 means reported once.
	/// </summary>
	static int Reports(string id)
	{
		return Social.achievements.Count(a => a.Key == id);
	}

	[Fact]
	public void BonusScreenOpensClosesAndBonusButtonIsSaved()
	{
		Play(2);
		Game.MenuButtonPressed();
		Game.BonusButtonPressed();
		Input.Press("Menu");
		Frames(1);
		Assert.True(Active("bonusScreen"));
		Assert.False(Active("MenuButton_grp"));
		Game.CloseBonusScreen();
		Assert.False(Active("bonusScreen"));
		Assert.True(Active("MenuButton_grp"));
		Game.EnableBonusButton();
		Assert.True(Active("bonusButton") && Game.appleBonusUnlocked);
		Assert.Contains("\"appleBonusUnlocked\":true", File.ReadAllText(SaveFile));
		// Boot reloads from the save file, so the button showing again proves the flag was read
		// back.
		Boot();
		Frames(1);
		Assert.True(Active("bonusButton"));
	}

	[Fact]
	public void ResultsKeepBestScoresAndTimes()
	{
		Play(3);
		Game.SetMaxLevel();
		Game.SetMaxLevel();
		Game.SetMaxLevel();
		Assert.Equal(3, Game.maxLevel);
		Game.SaveLevelScore(500);
		Game.SaveLevelScore(300);
		Game.SaveLevelTime(61.9f);
		Game.SaveLevelTime(70);
		// Only the higher score and lower time are kept: 500 beats 300, and 61.9 beats 70 and is
		// stored truncated as 61.
		Assert.Equal(500, Game.levelScores[2]);
		Assert.Equal(61, Game.levelTimes[2]);
		Game.SaveLevelTime(50.5f);
		Game.LoadLevel(4);
		Frames(2);
		Game.SetMaxLevel();
		Game.SaveLevelScore(200);
		Game.SaveLevelScore(250);
		Game.SaveLevelTime(40);
		Game.SaveLevelTime(45);
		// Totals sum each level's best: 500 + 250 = 750, and 50 (from 50.5) + 40 = 90.
		Assert.Equal(750, Game.totalScore);
		Assert.Equal(90, Game.totalTime);
		Assert.Equal(4, Game.maxLevel);
		// Nothing is posted at maxLevel 4; at 5, a score of 100 below the best of 250 leaves 750
		// as the single posted value.
		Assert.Empty(Social.scores);
		Game.maxLevel = 5;
		Game.SaveLevelScore(100);
		Assert.Equal(new KeyValuePair<string, long>(Id + "BQ", 750), Assert.Single(Social.scores));
	}

	[Fact]
	public void TwelveBonusesAndAllGoldEggsUnlockAchievements()
	{
		Play(2);
		for (int n = 2; n <= 5; n++)
		{
			Game.LoadLevel(n);
			Frames(2);
			Hud.GotBonus(1);
			Hud.GotBonus(2);
			Hud.GotBonus(3);
			Game.SetFinalBonus();
			Game.SetFinalBonus();
			// Reported only on the level 5 pass, and the second SetFinalBonus call does not report
			// it again.
			Assert.Equal(n == 5 ? 1 : 0, Reports(Id + "JQ"));
			Game.SaveEggBonus(n == 5 ? 2 : 1);
			Assert.Equal(0, Reports(Id + "Iw"));
		}
		Assert.Equal(12, Game.bonusTotal);
		Assert.True(Game.shouldShowCheatsBanner);
		Game.SaveEggBonus(1);
		Assert.Equal(1, Reports(Id + "Iw"));
	}

	[Fact]
	public void AchievementCountersUnlockAtTheirCount()
	{
		Play(2);
		CheatsManager.Instance.cheatsUsed = true;
		Game.IncrementAchievement(Id + "Mw");
		CheatsManager.Instance.cheatsUsed = false;
		SocialManager.Instance.loggedIn = false;
		Game.IncrementAchievement(Id + "Mw");
		// Calls with cheats on or while logged out leave ateXhotdogs at 0.
		Assert.Equal(0, Game.ateXhotdogs);
		SocialManager.Instance.loggedIn = true;
		// Each token is a suffix plus its target count, e.g. KQ20 unlocks KQ on the 20th call.
		foreach (string s in "KQ20 LQ30 Kg1000 Nw10 Lw100 MQ500 NA100 LA15 Lg20 Kw25 Mw3 Mg40 NQ20 OA30 MA30".Split(' '))
		{
			int count = int.Parse(s.Substring(2));
			// Runs one past the count to show the report happens at the count and not again.
			for (int n = 1; n <= count + 1; n++)
			{
				Game.IncrementAchievement(Id + s.Substring(0, 2));
				Assert.Equal(n < count ? 0 : 1, Reports(Id + s.Substring(0, 2)));
			}
		}
		// Captures console output so the button printouts can be checked, restoring the previous
		// writer first.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Game.AchievementsButtonPressed();
		Game.LeaderboardsButtonPressed();
		Console.SetOut(console);
		Assert.Contains("Achievements: 15", output.ToString());
		Assert.Contains(Id + "Mw 100%", output.ToString());
		Assert.Contains("Leaderboard scores: 0", output.ToString());
	}
}
