/*
 * Checks level loading, the mapping of level numbers to areas, the per-level saved stats, and what
 * death and restart do to the player, clock and cheats. Level numbers are one above scene names
 * and stat fields. For example, number 3 is the scene Level2 and uses the level2 fields, while
 * number 2 uses Level1. Several steps run 31 frames, which the tests expect to be enough for a
 * respawn to finish.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelsLoadByNumberNameNextPreviousAndReload()
	{
		StartGame();
		Game.LoadLevel("Level2");
		Frames(2);
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(3, Game.currentLevel.number);
		Assert.Equal(2, Game.Area);
		Assert.Equal(45, Hud.goldEggTime);
		Assert.True(LevelManager.Instance.music.isPlaying);
		Game.NextLevel();
		Frames(2);
		Assert.Equal("Level3", Application.loadedLevelName);
		Game.PreviousLevel();
		Frames(2);
		Assert.Equal("Level2", Application.loadedLevelName);
		LevelManager before = LevelManager.Instance;
		// Reloading creates a new LevelManager instead of keeping the old one, and the level
		// number stays 3.
		Game.ReloadLevel();
		Frames(2);
		Assert.NotSame(before, LevelManager.Instance);
		Assert.Equal(3, Game.currentLevel.number);
	}

	[Fact]
	public void SetLevelAndEndLoadLevelPutThePlayerInTheLevel()
	{
		Play(5);
		// SetLevel with a name changes only currentLevel, here to number 2 for Level1. With no
		// argument it returns to the loaded scene's number 5.
		Game.SetLevel("Level1");
		Assert.Equal(2, Game.currentLevel.number);
		Game.SetLevel();
		Assert.Equal(5, Game.currentLevel.number);
		Player.transform.position = new Vector3(5, 5, 5);
		LevelManager.Instance.music.Stop();
		// EndLoadLevel starts from the Respawn state, with the player moved away and the music
		// stopped. Each assertion then shows one of its effects: the move to checkpoint 0, Play
		// state, area 4, the gold egg time, playing music and the HUD panel.
		Game.GameState = GameManager.State.Respawn;
		Game.EndLoadLevel();
		Assert.Equal(LevelManager.Instance.checkpoints[0].position, Player.transform.position);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Assert.Equal(4, Gravity.currentArea);
		Assert.Equal(90, Hud.goldEggTime);
		Assert.True(LevelManager.Instance.music.isPlaying);
		Assert.True(Active("HUDPanel"));
	}

	[Fact]
	public void AreaCheckMapsLevelNumbersToAreas()
	{
		StartGame();
		// Index n + 1 holds the area for level n. For example, -1 gives 4, 2 gives 1, 6 gives 5
		// and 7 gives 4 again.
		int[] areas = { 4, 0, 0, 1, 2, 3, 4, 5, 4 };
		for (int n = -1; n <= 7; n++)
		{
			Assert.Equal(areas[n + 1], Game.AreaCheck(n));
			Assert.Equal(areas[n + 1], Game.Area);
		}
	}

	[Fact]
	public void LevelStatsUseSlotNumberMinusOne()
	{
		Play(3);
		Hud.deaths = 2;
		Hud.bonus2Got = true;
		// Slot 1, used by level number 3, writes the level2 fields: checkpoint 1, time 17 and the
		// HUD's 2 deaths.
		Game.SaveLevelStats(1, 17);
		Assert.Equal(1, Game.level2Checkpoint);
		Assert.Equal(17, Game.level2Time);
		Assert.Equal(2, Game.level2Deaths);
		Assert.Equal(0, Game.level1Checkpoint);
		Assert.Equal(1, Game.CurrentCheckpoint());

		// The HUD values are cleared first so that GetLevelStats(2) visibly restores them while
		// returning the checkpoint.
		Hud.deaths = 0;
		Hud.bonus2Got = false;
		Assert.Equal(1, Game.GetLevelStats(2));
		Assert.Equal(17, Hud.currentTime);
		Assert.Equal(2, Hud.deaths);
		Assert.Equal(2, Player.playerDeaths);
		Assert.True(Hud.bonus2Got);
		// While resettingLevel is set, both the current checkpoint and the loaded one are reported
		// as 0.
		Game.resettingLevel = true;
		Assert.Equal(0, Game.CurrentCheckpoint());
		Assert.Equal(0, Game.GetLevelStats(2));

		// ResetLevelStats clears the flag, the saved fields and the HUD, so a later load brings no
		// bonus back.
		Game.ResetLevelStats();
		Assert.False(Game.resettingLevel);
		Assert.Equal(0, Game.level2Checkpoint);
		Assert.Equal(0, Game.level2Time);
		Assert.Equal(0, Game.level2Deaths);
		Assert.Equal(0, Hud.deaths);
		Assert.False(Hud.bonus2Got);
		Game.GetLevelStats(2);
		Assert.False(Hud.bonus2Got);
		Hud.currentTime = 5;
		Player.playerDeaths = 3;
		// Slot 0 restores nothing and zeroes the clock and the death count.
		Game.GetLevelStats(0);
		Assert.Equal(0, Hud.currentTime);
		Assert.Equal(0, Player.playerDeaths);
	}

	[Fact]
	public void DeathRespawnsAtTheSavedCheckpoint()
	{
		Play(2);
		Frames(40);
		Player.checkpoint = 1;
		// Death switches to Respawn at once and records one death. After 31 frames the player is
		// idle at checkpoint 1 and play resumes.
		Player.Die();
		Assert.Equal(Player.State.Death, Player.state);
		Assert.Equal(GameManager.State.Respawn, Game.GameState);
		Assert.Equal(1, Hud.deaths);
		Assert.True(Hud.DeathTicks[0].activeSelf);
		Frames(31);
		Assert.Equal(LevelManager.Instance.checkpoints[1].position, Player.transform.position);
		Assert.Equal(Player.State.Idle, Player.state);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Assert.Equal(1, Hud.deaths);
		Assert.Equal(1, Player.playerDeaths);
		// The clock keeps the time played before the death instead of restarting.
		Assert.True(Hud.currentTime >= 1);
	}

	[Fact]
	public void RestartClearsStatsClockAndCheats()
	{
		Play(2);
		Frames(60);
		Player.checkpoint = 2;
		Hud.bonus1Got = true;
		Player.Die();
		Frames(31);
		Gravity.ToggleFreePlay();
		Player.superMode = true;
		Game.SetCheating();
		CheatsManager.Instance.cheatsUsed = true;
		Game.MenuButtonPressed();
		// Restart closes the menu at once. After the respawn frames, the checkpoint, saved stats,
		// ticks, bonus, free play, super mode and cheat flags are all cleared, and the clock is
		// near zero.
		Game.RestartLevelPressed();
		Assert.False(Game.MenuButton_grp.activeSelf);
		Frames(31);
		Assert.Equal(LevelManager.Instance.checkpoints[0].position, Player.transform.position);
		Assert.Equal(0, Player.checkpoint);
		Assert.Equal(0, Game.level1Checkpoint);
		Assert.Equal(0, Game.level1Deaths);
		Assert.Equal(0, Hud.deaths);
		Assert.False(Hud.DeathTicks[0].activeSelf);
		Assert.False(Hud.bonus1Got);
		Assert.InRange(Hud.currentTime, 0, 0.05f);
		Assert.False(Gravity.freePlayEnabled);
		Assert.False(Player.superMode);
		Assert.False(CheatsManager.Instance.cheatsUsed);
		Assert.False(Game.cheatsUsed_Level1);
		Assert.False(Game.resettingLevel);
	}
}
