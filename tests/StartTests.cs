/*
 * Checks booting: one frame shows the loading panel, the next loads the LevelSelect hub as level 1
 * with the HUD shown.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartLoadsTheHubThroughTheLoadingPanel()
	{
		Boot();
		Assert.Equal(6, Game.levels.Count);
		Frames(1);
		Assert.True(Active("LoadingPanel"));
		Frames(1);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(1, Game.currentLevel.number);
		Assert.True(Active("HUDPanel"));
		Assert.False(Active("LoadingPanel"));
		Assert.Equal(0, Game.Area);
		Assert.Equal("-1.5G", Gravity.label.text);
	}
}
