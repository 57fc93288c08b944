using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine and empty PlayerPrefs, and reads what the game logs.
/// </summary>
public abstract class SceneTest
{
	readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	/// <summary>Loads the level as the main menu does and runs it until its managers have started.</summary>
	protected static GameScene Play(int city, int level, int mode)
	{
		var scene = GameScene.Play(city, level, mode);
		scene.Run(0.1f);
		return scene;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>How often the ad network was asked for this ad, as it logs.</summary>
	protected int Asked(string ad) => log.ToString().Split('\n').Count(line => line.Trim() == "Ad asked: " + ad);
}
