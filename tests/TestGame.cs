using System;
using System.IO;
using System.Text;
using System.Reflection;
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
		ResetStatics();
		Time.timeScale = 1f;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
		BXSaveUtil.PACKAGE_RESOURCE_SOURCE_PATH = Application.persistentDataPath + "/rms/";
	}

	// A new start is a new process on a phone: the game's static fields go back to their first values.
	static void ResetStatics()
	{
		foreach (Type type in typeof(GameStart).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
		}
	}

	// Starts the game as the host does, on a new engine state and save folder.
	public static void Start()
	{
		Reset();
		Program.Start(Application.persistentDataPath);
	}

	// The host's input ends (the game quits) and a new host run starts on the same save: a new process, new statics.
	public static void Restart()
	{
		string save = Application.persistentDataPath;
		EngineLoop.Quit();
		EngineLoop.Reset();
		ResetStatics();
		Program.Start(save);
	}

	// What the host prints after these commands, with plain line ends.
	public static string Do(params string[] lines)
	{
		StringBuilder printed = new StringBuilder();
		foreach (string line in lines) printed.Append(Program.Command(line));
		return printed.ToString().Replace("\r", "");
	}

	// A key of the remote, pressed and released, and the frames for it to act and for the focus lockout to pass.
	public static string Press(string key) { return Do("key " + key + " down", "key " + key + " up", "frames 8"); }

	public static void Frames(int count, float step)
	{
		for (int i = 0; i < count; i++) EngineLoop.Step(step);
	}
}
