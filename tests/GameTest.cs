using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's world is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test boots the start's scene with its own temporary save folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string saveFolder = Directory.CreateTempSubdirectory().FullName;

	protected GameManager Game { get { return GameManager.Instance; } }
	protected HUDManager Hud { get { return HUDManager.Instance; } }
	protected GravityManager Gravity { get { return GravityManager.Instance; } }
	protected Player Player { get { return Player.Instance; } }
	protected string SaveFile { get { return Path.Combine(saveFolder, "playerInfo.dat"); } }

	protected void Boot()
	{
		GameScene.Boot(saveFolder);
	}

	protected static void Frames(int count)
	{
		for (int n = 0; n < count; n++)
		{
			Engine.Frame();
		}
	}

	/// <summary>
	/// Boots, lets the hub load, and answers No to the first-play prompt.
	/// </summary>
	protected void StartGame()
	{
		Boot();
		Frames(12);
		Game.FirstPlayControlsNoPressed();
	}

	/// <summary>
	/// Starts the game and loads the level with this number.
	/// </summary>
	protected void Play(int levelNumber)
	{
		StartGame();
		Game.LoadLevel(levelNumber);
		Frames(2);
	}

	protected static bool Active(string objectName)
	{
		foreach (GameObject o in Engine.Objects)
		{
			if (o.name == objectName)
			{
				return true;
			}
		}
		return false;
	}

	public void Dispose()
	{
		Engine.Clear();
		Directory.Delete(saveFolder, true);
	}
}
