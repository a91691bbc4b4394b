/*
 * Checks the HUD's clock, egg awards, death ticks, bonus banners, name plates, health display and
 * screen scaling in a running level. Egg asserts that exactly one of the four objects named
 * eggs[0] to eggs[3] is active. Jump sets the clock, then runs two frames so the HUD redraws
 * before anything is asserted. The clock checks use egg thresholds of 30, 60 and 90 seconds.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	float Dial(int n)
	{
		return Hud.dials[n].rotation.eulerAngles.z;
	}

	void Egg(int shown)
	{
		for (int n = 0; n < 4; n++)
		{
			Assert.Equal(n == shown, Active("eggs[" + n + "]"));
		}
	}

	void Jump(float time)
	{
		Hud.currentTime = time;
		Frames(2);
	}

	[Fact]
	public void ClockTurnsDialsBreaksEggsAndStopsInPause()
	{
		Play(2);
		Egg(0);
		Frames(30 * 15);
		Assert.Equal(0.833, Hud.awardBar.localScale.y, 2);
		Jump(12.5f);
		Assert.Equal(0, Dial(0), 3);
		Assert.Equal(324, Dial(1), 3);
		Assert.Equal(288, Dial(2), 3);
		// Reaching 30 seconds breaks the first egg, 60 the second and 90 the third.
		Jump(30);
		Egg(1);
		Jump(60);
		Egg(2);
		// With the menu open, 40 × 30 frames pass without the clock moving, so the shown egg stays
		// at 2.
		Game.MenuButtonPressed();
		Frames(30 * 40);
		Egg(2);
		Game.ContinueButtonPressed();
		Jump(90);
		Egg(3);
		Assert.Equal(0, Hud.awardBar.localScale.y);
		// With a death or a checkpoint recorded, SetLevelTime keeps the running clock. Only with
		// neither does it restart at zero, with the first egg shown and the dials reset.
		Player.playerDeaths = 1;
		Hud.SetLevelTime(30, 60, 90);
		Player.playerDeaths = 0;
		Player.checkpoint = 1;
		Hud.SetLevelTime(30, 60, 90);
		Egg(3);
		Player.checkpoint = 0;
		Hud.SetLevelTime(30, 60, 90);
		Egg(0);
		Assert.Equal(0, Hud.currentTime);
		Assert.Equal(Quaternion.identity, Hud.dials[1].rotation);
	}

	[Fact]
	public void ReenteredLevelGetsAFreshHudAtItsSavedTime()
	{
		Play(2);
		Jump(45);
		Player.Die();
		// 31 frames let the death's respawn finish before the player leaves through the menu.
		Frames(31);
		Game.MenuButtonPressed();
		Game.LevelSelectButtonPressed();
		Frames(40);
		Game.LoadLevel(2);
		Frames(60);
		// Re-entering restores the saved 45 seconds, so the second egg (past 30, before 60) is
		// shown and the bar sits about half way.
		Egg(1);
		Assert.InRange(Hud.awardBar.localScale.y, 0.4f, 0.6f);
	}

	[Fact]
	public void DeathTicksShowCapAndSave()
	{
		Play(2);
		Hud.AddDeathTick();
		Assert.True(Active("DeathTicks[0]"));
		Assert.False(Active("DeathTicks[1]"));
		// 42 ticks are added in all, but the count stops at 41 and the last tick object is
		// DeathTicks[40]. Level number 2 stores its deaths in the level1 field.
		for (int n = 0; n < 41; n++)
		{
			Hud.AddDeathTick();
		}
		Assert.Equal(41, Hud.deaths);
		Assert.True(Active("DeathTicks[40]"));
		Assert.Equal(41, Game.level1Deaths);
		Hud.ResetDeathTicks();
		Assert.Equal(0, Hud.deaths);
		Assert.False(Active("DeathTicks[0]") || Active("DeathTicks[40]"));
		Hud.deaths = 2;
		// UpdateDeathTicks redraws from the count alone, so 2 deaths light ticks 0 and 1 only.
		Hud.UpdateDeathTicks();
		Assert.True(Active("DeathTicks[1]"));
		Assert.False(Active("DeathTicks[2]"));
		// The next level starts with no ticks shown.
		Game.NextLevel();
		Frames(2);
		Assert.False(Active("DeathTicks[0]") || Active("DeathTicks[1]"));
	}

	[Fact]
	public void BonusKeyAndBannersShowThenHide()
	{
		Play(2);
		Hud.GotBonus(2);
		// Collecting bonus 2 twice counts once, and it uses banner and coin index 1.
		Hud.GotBonus(2);
		Hud.KeyDestroyed();
		Hud.StartCoroutine(Hud.AppleBonus_Co());
		Hud.StartCoroutine(Hud.CheatsBanner_Co());
		Assert.True(Active("BonusBanner[1]") && Active("keyBanner") && Active("appleBonusBanner") && Active("cheatsBanner"));
		Assert.Equal(1, Hud.bonusCount);
		// After 121 frames the bonus banner is gone but the coin remains. The key and cheats
		// banners last until 60 frames later.
		Frames(121);
		Assert.False(Active("BonusBanner[1]"));
		Assert.True(Active("BonusCoins[1]") && Active("keyBanner") && Active("cheatsBanner"));
		Frames(60);
		Assert.False(Active("keyBanner") || Active("appleBonusBanner") || Active("cheatsBanner"));
		Hud.ResetBonus();
		Assert.False(Active("BonusCoins[1]") || Hud.bonus2Got);
		Hud.bonus1Got = true;
		Hud.bonus3Got = true;
		// UpdateBonus rebuilds the coins and the count from the bonus flags alone.
		Hud.UpdateBonus();
		Assert.True(Active("BonusCoins[0]") && Active("BonusCoins[2]"));
		Assert.Equal(2, Hud.bonusCount);
	}

	[Fact]
	public void NamePlateHealthBarAndIcon()
	{
		Play(2);
		Assert.True(Active("LevelNamePlates[1]"));
		Hud.SetLevelNamePlate(5);
		Assert.True(Active("LevelNamePlates[5]"));
		Assert.False(Active("LevelNamePlates[1]"));
		Hud.SetHealthBar(0.5f);
		Assert.Equal(0.5f, Hud.healthBar.localScale.z);
		Hud.HealthIcon(0.5f);
		Assert.Same(Hud.multiple01_TEX, Hud.GetComponent<Renderer>().material.mainTexture);
		HealthIcon.Instance.Reset();
		Assert.Equal("healthFull_TEX", Hud.GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void HudScalesOnLargeSquarishScreens()
	{
		try
		{
			// Each entry holds width, height, dpi and the expected HUD scale in hundredths. Only
			// the 1024 by 768 screens at 132 dpi, in either orientation, shrink to 0.88.
			foreach (int[] s in new[] { new[] { 1024, 768, 132, 88 }, new[] { 768, 1024, 132, 88 }, new[] { 1024, 768, 264, 100 }, new[] { 1920, 1080, 96, 100 } })
			{
				Screen.width = s[0];
				Screen.height = s[1];
				Screen.dpi = s[2];
				Boot();
				Frames(2);
				Assert.Equal(s[3] / 100f, Hud.HUDScaler.transform.localScale.y);
			}
		}
		finally
		{
			// Screen is static and shared by every test, so the default size and dpi are restored
			// even when an assertion fails.
			Screen.width = 1920;
			Screen.height = 1080;
			Screen.dpi = 96;
		}
	}
}
