using System.IO;
using UnityEngine;
using Xunit;

[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

/// <summary>Starts each test on a new engine state with its own save folder.</summary>
public static class TestGame
{
	public static void Reset()
	{
		EngineLoop.Reset();
		Time.timeScale = 1f;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
		BXSaveUtil.PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath + "/rms/";
	}

	// Starts the game as the host does, on a new engine state and save folder.
	public static void Start()
	{
		Reset();
		Program.Start(Application.persistentDataPath);
	}

	public static void Frames(int count, float step)
	{
		for (int i = 0; i < count; i++) EngineLoop.Step(step);
	}
}
