/*
 * Drives the gravity controls through the engine's input and checks the resulting level, state,
 * direction and colours. Press and Axis push one button press, or an axis value held for some
 * frames, through whole engine frames. Colour reads a renderer's material colour, so each
 * assertion sees what a frame of play produced. The tests expect level 2 to allow only negative
 * gravity, level 3 to add positive, level 4 to add zero and level 5 to allow rotation.
 */
using UnityEngine;
using Xunit;

public class GravityTests : GameTest
{
	static void Press(string button)
	{
		Input.Press(button);
		Frames(1);
	}

	static void Axis(string name, float value, int frames)
	{
		Input.SetAxis(name, value);
		Frames(frames);
		// The axis is zeroed afterwards so the held value does not leak into later frames or
		// assertions.
		Input.SetAxis(name, 0);
	}

	static Color Colour(Component c)
	{
		return c.GetComponent<Renderer>().material.color;
	}

	[Fact]
	public void MouseStepsAndSliderSetTheGravityLevel()
	{
		Play(2);
		Axis("Mouse Y", 1, 1);
		// One frame of Mouse Y at 1 moves the level from -1.5 by 0.9⁴ × 6 / 32, that is 0.6561 × 6
		// / 32 ≈ 0.123. That gives about -1.377, which the label shows rounded as -1.4G.
		Assert.Equal(-1.5 + 0.9 * 0.9 * 0.9 * 0.9 * 6 / 32, Gravity.level, 4);
		Assert.Equal("-1.4G", Gravity.label.text);
		Axis("Mouse Y", 1, 9);
		// Nine more frames take the level to exactly -1.
		Assert.Equal(-1f, Gravity.level);
		Gravity.slider.value = 0.3f;
		Assert.Equal(-1.7f, Gravity.level, 4);
		Assert.Equal("-1.7G", Gravity.label.text);
		// From -1.7, two frames of GravChange at 1 are expected to land on -1.25.
		Axis("GravChange", 1, 2);
		Assert.Equal(-1.25f, Gravity.level);
		// Setting the slider back to 0.3 puts the level at -1.7, so the negative steps start from
		// a known value: one frame gives -1.75 and two more give -2.
		Gravity.slider.value = 0.3f;
		Axis("GravChange", -1, 1);
		Assert.Equal(-1.75f, Gravity.level);
		Axis("GravChange", -1, 2);
		Assert.Equal(-2f, Gravity.level);
		// A level of -2 times -9.81 gives the upward 19.62 on y.
		Assert.Equal(new Vector3(0, 19.62f, 0), Gravity.gravity);
	}

	[Fact]
	public void StateButtonsFollowTheAreaAndColourTheCrown()
	{
		Play(2);
		// Level 2 allows only negative gravity, so both presses are expected to be ignored.
		Press("GravPos");
		Press("GravZero");
		Assert.Equal(GravityManager.State.Negative, Gravity.state);
		Game.LoadLevel(3);
		Frames(2);
		Press("GravZero");
		Assert.Equal(GravityManager.State.Negative, Gravity.state);
		// Level 3 still refuses zero but accepts positive, and blue on both crown and background
		// marks the positive state.
		Axis("GravPos", 1, 1);
		Assert.Equal(GravityManager.State.Positive, Gravity.state);
		Assert.Equal("1.5G", Gravity.label.text);
		Assert.Equal(Color.blue, Colour(GravityCrown.Instance));
		Assert.Equal(Color.blue, Colour(Background.Instance));
		Game.LoadLevel(4);
		Frames(2);
		Press("GravNeg");
		Assert.Equal(GravityManager.State.Positive, Gravity.state);
		KeyBox.Instance.grounded = true;
		KeyBox.Instance.roachPushing = true;
		// Switching to zero gravity is expected to clear the key box's grounded and roachPushing
		// flags and turn the background yellow.
		Press("GravZero");
		Assert.False(KeyBox.Instance.grounded || KeyBox.Instance.roachPushing);
		Assert.Equal(0f, Gravity.level);
		Assert.Equal(Color.yellow, Colour(Background.Instance));
		// With the player gassed, going negative turns the crown red but leaves the background
		// yellow.
		Player.gassed = true;
		Press("GravNeg");
		Assert.Equal(-1.5f, Gravity.level);
		Assert.Equal(Color.red, Colour(GravityCrown.Instance));
		Assert.Equal(Color.yellow, Colour(Background.Instance));
		// Three accepted changes are counted: positive in level 3, then zero and negative in level
		// 4. The refused presses add nothing.
		Assert.Equal(3, Game.changedGravityXtimes);
	}

	[Fact]
	public void RotationTurnsGravityCameraAndMinecartWithLockout()
	{
		Play(5);
		Press("RotateCW");
		// Two presses in a row give only one 90° turn and one count.
		Press("RotateCW");
		Assert.Equal(90, Gravity.gravityDirection.eulerAngles.z, 3);
		Assert.Equal(Gravity.gravityDirection, GameCamera.Instance.transform.rotation);
		// A level of -1.5 gives a magnitude of 1.5 × 9.81 = 14.715, which points along -x after
		// the turn.
		Assert.Equal(-14.715, Gravity.gravity.x, 3);
		Assert.Equal(0, Gravity.gravity.y, 3);
		Assert.Equal(Color.magenta, Colour(GravityCrown.Instance));
		Assert.Equal(1, Game.rotatedGravXtimes);
		// A frame passes before the next press, and that press is then accepted.
		Frames(1);
		Game.GameState = GameManager.State.Minecart;
		// In the minecart state, a counter-clockwise turn also rotates the minecart, to 270° on z.
		Press("RotateCCW");
		Assert.Equal(0, Gravity.gravityDirection.eulerAngles.z, 3);
		Assert.Equal(270, Player.playerMinecart.transform.rotation.eulerAngles.z, 3);
		Assert.Equal(2, Game.rotatedGravXtimes);
	}

	[Fact]
	public void AreasFreePlayConversionsAndReset()
	{
		Play(2);
		// Each area keeps the controls of the areas below it. Negative is always enabled, the
		// slider arrow appears from area 1, positive from 2, zero from 3 and rotation from 4.
		for (int area = 0; area <= 4; area++)
		{
			Gravity.AreaCheck(area);
			Assert.True(Active("negativeButton") && Gravity.negativeGravityEnabled);
			Assert.Equal(area >= 2, Active("positiveButton") && Gravity.positiveGravityEnabled);
			Assert.Equal(area >= 3, Active("zeroButton") && Gravity.zeroGravityEnabled);
			Assert.Equal(area >= 4, Gravity.canRotate && Player.canRotate);
			Assert.Equal(area > 0, Active("sliderArrow"));
		}
		Gravity.AreaCheck(1);
		// With free play on, AreaCheck(1) still yields area 4 and full controls. Toggling free
		// play off drops back to area 1 and its limits.
		Gravity.ToggleFreePlay();
		Gravity.AreaCheck(1);
		Assert.Equal(4, Gravity.currentArea);
		Assert.True(Gravity.canRotate && Gravity.zeroGravityEnabled);
		Press("RotateCW");
		Gravity.ToggleFreePlay();
		Assert.Equal(1, Gravity.currentArea);
		Assert.False(Gravity.canRotate || Player.canRotate || Gravity.positiveGravityEnabled);
		Gravity.Reset();
		Assert.Equal(Quaternion.identity, GameCamera.Instance.transform.rotation);
		Assert.Equal(new Vector3(0, -20.715f, 0), Gravity.gravity);
		Gravity.SetGravityLevelFromSlider(80);
		Assert.Equal(-1.4f, Gravity.level, 4);
		Gravity.SetGravityLevelFromJoystick(0.5f);
		Assert.Equal(-1.25f, Gravity.level);
		Gravity.slider.value = 0.3f;
		Assert.Equal(-1.7f, Gravity.ConvertSliderToGravityLevel(0.3f), 4);
		// 16.677 is 1.7 × 9.81, the magnitude that matches the -1.7 level for the same slider
		// value.
		Assert.Equal(16.677f, Gravity.ConvertSliderToGravity(0.3f), 3);
	}
}
