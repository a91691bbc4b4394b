/*
 * Checks the player's speed limit, state flags, roll cancel and corner-case collider copy in a
 * loaded level. The flags are set directly on PlayerInput, PlayerControl and PlayerAction, so the
 * tests show which component each query reads.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	[Fact]
	public void SpeedIsClampedAndSuperModeEmits()
	{
		Play(2);
		Player.r.velocity = new Vector3(-25, -40, 30);
		Player.superMode = true;
		Frames(1);
		// x and z are clamped to a size of 20, while y keeps its -40.
		Assert.Equal(new Vector3(-20, -40, 20), Player.r.velocity);
		Assert.True(Player.invinciblePS.emission.enabled);
		Player.superMode = false;
		Frames(1);
		Assert.False(Player.invinciblePS.emission.enabled);
	}

	[Fact]
	public void FlagsReadTheComponentsAndState()
	{
		Play(2);
		Assert.False(Player.Grounded() || Player.ReverseCheck() || Player.Roll() || Player.Stuck() || Player.Disabled());
		Player.GetComponent<PlayerInput>().grounded = true;
		Player.GetComponent<PlayerInput>().roll = true;
		Player.GetComponent<PlayerControl>().reverse = true;
		Player.GetComponent<PlayerAction>().stuck = true;
		Assert.True(Player.Grounded() && Player.ReverseCheck() && Player.Roll() && Player.Stuck());
		// Each of these states disables the player, and so does pausing, even in Walk.
		foreach (Player.State s in new[] { Player.State.Spring, Player.State.Death, Player.State.Teleport, Player.State.Grapple })
		{
			Player.state = s;
			Assert.True(Player.Disabled());
		}
		Player.state = Player.State.Walk;
		Game.Pause();
		Assert.True(Player.Disabled());
	}

	[Fact]
	public void RollingCancelSwapsBallForModel()
	{
		Play(2);
		GameObject ball = Player.transform.FindChild("BALL").gameObject;
		GameObject model = Player.transform.FindChild("Model").gameObject;
		ball.SetActive(true);
		model.SetActive(false);
		Player.GetComponent<PlayerControl>().BALL.enabled = true;
		Player.GetComponent<PlayerAction>().enabled = false;
		Player.StartCoroutine(Player.RollingCancel());
		// The ball is still active after 14 frames and has been swapped back for the model within
		// 16.
		Frames(14);
		Assert.True(ball.activeSelf);
		Frames(2);
		Assert.False(ball.activeSelf || Player.GetComponent<PlayerControl>().BALL.enabled);
		Assert.True(model.activeSelf && Player.GetComponent<PlayerAction>().enabled);
	}

	[Fact]
	public void CheckCornerCaseCopiesTheBox()
	{
		Play(2);
		// The rectangle's size and center are expected to be copied unchanged onto the
		// BoxCollider.
		Player.CheckCornerCase(new RoundRectangleClass { boxColliderSize = new Vector3(1, 2, 3), boxColliderCenter = new Vector3(0, 0.5f, 0) });
		BoxCollider box = Player.GetComponent<BoxCollider>();
		Assert.Equal(new Vector3(1, 2, 3), box.size);
		Assert.Equal(new Vector3(0, 0.5f, 0), box.center);
	}
}
