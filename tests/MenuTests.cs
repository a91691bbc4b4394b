/*
 * Checks the pause menu, the first-play prompt, level select, the sound, controls and cheat
 * screens, and the cases where the menu refuses to open. Input.Press followed by one frame
 * simulates the Menu key, while the button methods are called directly. The first-play test boots
 * three times on the same save folder, so whether a save file exists decides if the prompt
 * appears.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstPlayPromptsOnlyWithoutSaveFile()
	{
		Boot();
		// The prompt is not up after 8 frames but is after 10, and while it shows the game is in
		// Pause.
		Frames(8);
		Assert.False(Game.firstPlayControls.activeSelf);
		Frames(2);
		Assert.True(Game.firstPlayControls.activeSelf);
		Assert.Equal(GameManager.State.Pause, Game.GameState);
		Game.FirstPlayControlsYesPressed();
		Assert.False(Game.firstPlayControls.activeSelf);
		Assert.True(Game.controlsScreen.activeSelf);

		// Nothing has been saved yet, so the second boot prompts again. Answering No resumes play
		// and lets the player start.
		Boot();
		Frames(10);
		Game.FirstPlayControlsNoPressed();
		Assert.False(Game.firstPlayControls.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Assert.True(Player.canStart);
		// Save writes the file, so the third boot skips the prompt and goes straight to Play.
		Game.Save();

		Boot();
		Frames(12);
		Assert.False(Game.firstPlayControls.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
	}

	[Fact]
	public void MenuButtonPausesAndKeepsVelocity()
	{
		Play(2);
		// Pausing zeroes the velocity and makes the body kinematic. Unpausing is expected to bring
		// back exactly (3, 4, 0).
		Player.r.velocity = new Vector3(3, 4, 0);
		float time = Hud.currentTime;
		Input.Press("Menu");
		Frames(1);
		Assert.True(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Pause, Game.GameState);
		Assert.Equal(0, Player.r.velocity.x);
		Assert.True(Player.r.isKinematic);
		// Mouse input during the pause must change neither the clock nor the gravity level.
		Input.SetAxis("Mouse Y", 1);
		Frames(30);
		Input.SetAxis("Mouse Y", 0);
		Assert.Equal(time, Hud.currentTime);
		Assert.Equal(-1.5f, Gravity.level);
		Input.Press("Menu");
		Frames(1);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Assert.Equal(new Vector3(3, 4, 0), Player.r.velocity);
		Assert.False(Player.r.isKinematic);
	}

	[Fact]
	public void MenuRefusedAtFinishMinecartTeleportDeathAndMap()
	{
		Play(2);
		// The menu is refused in the Finish and Minecart game states, in the Teleport and Death
		// player states, and in map mode. Through all of these the game state stays Play.
		foreach (GameManager.State state in new[] { GameManager.State.Finish, GameManager.State.Minecart })
		{
			Game.GameState = state;
			Game.MenuButtonPressed();
			Assert.False(Game.MenuButton_grp.activeSelf);
		}
		Game.GameState = GameManager.State.Play;
		foreach (Player.State state in new[] { Player.State.Teleport, Player.State.Death })
		{
			Player.state = state;
			Game.MenuButtonPressed();
			Assert.False(Game.MenuButton_grp.activeSelf);
		}
		Player.state = Player.State.Idle;
		GameCamera.Instance.inMapMode = true;
		Game.MenuButtonPressed();
		Assert.False(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
	}

	[Fact]
	public void MenuClosesHelpAndOpensOnRegainedFocus()
	{
		Play(2);
		// Opening the menu from help closes the help object and turns the Info state into Pause.
		Info_BUTTON.Instance.helpActive();
		Assert.Equal(GameManager.State.Info, Game.GameState);
		Game.MenuButtonPressed();
		Assert.False(Active("Help"));
		Assert.True(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Pause, Game.GameState);
		Game.ContinueButtonPressed();
		// Losing focus hides the menu, and regaining focus reopens it in Pause rather than
		// resuming play.
		Engine.SendMessage("OnApplicationPause", true);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Engine.SendMessage("OnApplicationPause", false);
		Assert.True(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Pause, Game.GameState);
	}

	[Fact]
	public void LevelSelectKeepsStatsFadesAndLoadsTheHub()
	{
		Play(2);
		Frames(45);
		Player.checkpoint = 2;
		Hud.bonus1Got = true;
		Gravity.SetGravityState(GravityManager.State.Positive);
		Gravity.Rotate(Vector3.forward * 90);
		Gravity.resetSlider = false;
		// The music source is captured before leaving because the hub brings its own LevelManager.
		AudioSource music = LevelManager.Instance.music;
		Renderer cover = ScreenFadeInOut.Instance.GetComponent<Renderer>();
		Assert.Equal(0, cover.material.color.a);
		Game.MenuButtonPressed();
		// Choosing level select first saves the level's checkpoint and time. It then puts gravity
		// back to -1.5G negative, unrotated, with the slider marked for reset.
		Game.LevelSelectButtonPressed();
		Assert.False(Game.MenuButton_grp.activeSelf);
		Assert.Equal(2, Game.level1Checkpoint);
		Assert.Equal(1, Game.level1Time);
		Assert.Equal("-1.5G", Gravity.label.text);
		Assert.Equal(GravityManager.State.Negative, Gravity.state);
		Assert.Equal(Quaternion.identity, GameCamera.Instance.transform.rotation);
		Assert.True(Gravity.resetSlider);
		// The fade cover rises within 10 frames. 30 more frames finish loading LevelSelect as
		// number 1. By then the player's checkpoint, clock and bonus are cleared and the old music
		// is stopped at volume 0, but the saved level1 checkpoint is kept.
		Frames(10);
		Assert.True(cover.material.color.a > 0.3f);
		Frames(30);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Equal(1, Game.currentLevel.number);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Assert.Equal(0, Player.checkpoint);
		Assert.True(Hud.currentTime < 1);
		Assert.False(Hud.bonus1Got);
		Assert.False(music.isPlaying);
		Assert.Equal(0, music.volume);
		Assert.Equal(2, Game.level1Checkpoint);
	}

	[Fact]
	public void SoundButtonsSwitchVolumeAndCloseMenu()
	{
		StartGame();
		Game.MenuButtonPressed();
		// Both sound buttons set the listener volume, close the menu and return to Play.
		Game.SoundDisableButtonPressed();
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
		Game.MenuButtonPressed();
		Game.SoundEnableButtonPressed();
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Game.MenuButton_grp.activeSelf);
	}

	[Fact]
	public void ControlsScreenSwitchesTabsAndBlocksMenu()
	{
		StartGame();
		Game.MenuButtonPressed();
		Game.ControlsButtonPressed();
		Assert.True(Game.controlsScreen.activeSelf);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Game.GamepadButtonPressed();
		Game.KeyboardButtonPressed();
		Assert.True(Game.keyboardControls_grp.activeSelf);
		Assert.False(Game.gamepadControls_grp.activeSelf);
		Game.GamepadButtonPressed();
		Assert.True(Game.gamepadControls_grp.activeSelf);
		Assert.False(Game.keyboardControls_grp.activeSelf);
		// While the controls screen is open, the Menu key does not bring the menu up. Closing the
		// controls returns to the menu, and the next Menu press closes it.
		Input.Press("Menu");
		Frames(1);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Game.CloseControls();
		Assert.False(Game.controlsScreen.activeSelf);
		Assert.True(Game.MenuButton_grp.activeSelf);
		Input.Press("Menu");
		Frames(1);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Assert.Equal(GameManager.State.Play, Game.GameState);
	}

	[Fact]
	public void CheatsScreenFreePlayAndDisable()
	{
		Play(2);
		Game.MenuButtonPressed();
		Game.EnableCheatButton();
		Assert.True(Game.cheatButton.activeSelf);
		Game.CheatButtonPressed();
		Assert.True(Game.cheatScreen_grp.activeSelf);
		Assert.False(Game.MenuButton_grp.activeSelf);
		Input.Press("Menu");
		Frames(1);
		Assert.False(Game.MenuButton_grp.activeSelf);
		// The cheat screen also blocks the Menu key until Back returns to the menu.
		Game.CheatBackButtonPressed();
		Assert.False(Game.cheatScreen_grp.activeSelf);
		Assert.True(Game.MenuButton_grp.activeSelf);
		Game.ContinueButtonPressed();

		// Free play lifts level 2 from area 1 to area 4 and allows rotation. SetCheating marks
		// only the current level's slot, here Level1.
		Gravity.ToggleFreePlay();
		Assert.Equal(4, Gravity.currentArea);
		Assert.True(Gravity.canRotate);
		Game.SetCheating();
		Assert.True(Game.cheatsUsed_Level1);
		Assert.False(Game.cheatsUsed_Level2);
		Player.Die();
		Frames(31);
		// After a death and respawn, the cheats manager reports that cheats were used.
		Assert.True(CheatsManager.Instance.cheatsUsed);
		Player.superMode = true;
		// DisableCheats turns off free play, returns to area 1, ends super mode and clears the
		// flag.
		CheatsManager.Instance.DisableCheats();
		Assert.False(Gravity.freePlayEnabled);
		Assert.Equal(1, Gravity.currentArea);
		Assert.False(Player.superMode);
		Assert.False(CheatsManager.Instance.cheatsUsed);
	}
}
