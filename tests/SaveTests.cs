/*
 * Checks that progress survives saving: quitting writes level 1 stats and the save file, a full
 * save reloads after Boot, unreadable content falls back to defaults, and the level list survives
 * a write and read through JsonManager.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void QuitSavesStatsAndFileThenQuits()
	{
		Play(2);
		Frames(45);
		Player.checkpoint = 1;
		// No file exists yet, so the one read after quitting was written by the quit path.
		Assert.False(File.Exists(SaveFile));
		Game.MenuButtonPressed();
		Game.QuitButtonPressed();
		Assert.Equal(1, Game.level1Checkpoint);
		Assert.Equal(1, Game.level1Time);
		Assert.Contains("\"level1Checkpoint\":1", File.ReadAllText(SaveFile));
		Assert.True(Application.quit);
	}

	[Fact]
	public void SaveFileRoundTripsThroughABoot()
	{
		Play(3);
		Game.levelScores[2] = 500;
		Game.levelTimes[2] = 80;
		Game.totalScore = 500;
		Game.maxLevel = 3;
		Game.jumpedXtimes = 7;
		Game.level2EggGold = true;
		Game.cheatsUsed_Level2 = true;
		Hud.deaths = 4;
		Hud.bonus3Got = true;
		// The time 33 and the Hud and cheats values saved here come back when level 3 loads after
		// Boot.
		Game.SaveLevelStats(2, 33);
		Game.Save();

		Boot();
		Assert.False(Game.firstPlay);
		Assert.Equal(500, Game.levelScores[2]);
		Assert.Equal(80, Game.levelTimes[2]);
		Assert.Equal(500, Game.totalScore);
		Assert.Equal(3, Game.maxLevel);
		Assert.Equal(7, Game.jumpedXtimes);
		Assert.True(Game.level2EggGold);
		// The first-play controls stay hidden because firstPlay is false.
		Frames(12);
		Assert.False(Game.firstPlayControls.activeSelf);
		Game.LoadLevel(3);
		Frames(2);
		Assert.Equal(LevelManager.Instance.checkpoints[2].position, Player.transform.position);
		Assert.Equal(33, Hud.roundedTime);
		Assert.Equal(4, Hud.deaths);
		Assert.True(Hud.bonus3Got);
		Assert.True(CheatsManager.Instance.cheatsUsed);
	}

	[Fact]
	public void BadSaveFileGivesAFreshStart()
	{
		// Content that is not JSON makes Boot fall back to defaults.
		File.WriteAllText(SaveFile, "not json");
		Boot();
		Assert.True(Game.firstPlay);
		Assert.Equal(1, Game.maxLevel);
		Assert.Equal(0, Game.levelScores[1]);
		Assert.Equal(6, Game.levels.Count);
		Frames(10);
		Assert.True(Game.firstPlayControls.activeSelf);
	}

	[Fact]
	public void SavedLevelsReadBackAsTheSameList()
	{
		StartGame();
		// Points dataPath at the test folder and creates Resources/JSON for SaveLevels to write
		// into.
		Application.dataPath = Path.Combine(saveFolder, "data");
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "JSON"));
		Game.levels[5].name = "Bonus";
		Game.SaveLevels();
		// Clearing the list after loading the written file makes LoadLevels rebuild it only from
		// the saved JSON.
		Game.levelsText = new TextAsset(JsonManager.ReadJson("/Resources/JSON/Levels.json"));
		Game.levels.Clear();
		Game.LoadLevels();
		Assert.Equal(6, Game.levels.Count);
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Game.levels.ConvertAll(l => l.number));
		Assert.Equal("LevelSelect", Game.levels[0].name);
		Assert.Equal("Bonus", Game.levels[5].name);
	}
}
