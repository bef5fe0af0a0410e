/*
 * Tests the game's core helpers: the notification center's add, post and remove rules, the manager
 * singleton and its eased time scale on an engine reset before each test, and the string,
 * weighted-pick, gzip and protobuf utilities.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NotificationCenterTests
{
	[Fact]
	public void PostReachesObserversWithTheirDataUntilRemoved()
	{
		NotificationCenter center = new NotificationCenter();
		List<string> got = new List<string>();
		object a = new object(), b = new object();
		center.AddObserver(a, n => got.Add("a:" + n.name + ":" + n.Object + ":" + n["k"]), "ping");
		center.AddObserver(a, n => got.Add("a:" + n.name), "pong");
		center.AddObserver(b, n => got.Add("b:" + n.name), "ping");
		// An observer holds one handler a name: a second one for the same name is not added.
		center.AddObserver(a, n => got.Add("a again"), "ping");

		center.PostNotification("ping", 7, new Dictionary<string, object> { { "k", "v" } });
		Assert.Equal(new[] { "a:ping:7:v", "b:ping" }, got);

		got.Clear();
		center.RemoveObserver(b, "ping");
		// Posted without an object or data, the handler's n.Object and n["k"] print as empty,
		// giving "a:ping::".
		center.PostNotification("ping");
		center.PostNotification("pong");
		Assert.Equal(new[] { "a:ping::", "a:pong" }, got);

		got.Clear();
		center.RemoveObserver(a);
		center.PostNotification("ping");
		center.PostNotification("pong");
		Assert.Empty(got);
	}
}

/// <summary>
/// Tests in one xUnit collection never run in parallel, so those sharing the engine's static state
/// don't overlap.
/// </summary>
[Collection("Engine")]
public class EngineRulesTests
{
	/// <summary>
	/// xUnit builds a new instance for each Fact, so every test starts from a reset engine.
	/// </summary>
	public EngineRulesTests() { TestGame.Reset(); }

	[Fact]
	public void ManagerIsOneInstanceUnderTheStaticRoot()
	{
		TimeManager first = SingletonManagerBase<TimeManager>.GetInstance();
		Assert.Same(first, SingletonManagerBase<TimeManager>.GetInstance());
		Assert.Same(StaticManagerRoot.Instance.transform, first.transform.parent);
	}

	[Fact]
	public void TimeScaleEasesOverFramesAndADirectSetStopsTheEase()
	{
		TimeManager time = SingletonManagerBase<TimeManager>.GetInstance();
		time.DoTimeScale(1f, 0f, 1f);
		// 15 frames of 1/30 s are half the 1-second ease from 1 to 0; 30 more pass its end.
		TestGame.Frames(15, 1f / 30);
		Assert.InRange(Time.timeScale, 0.5f, 0.9f);
		TestGame.Frames(30, 1f / 30);
		Assert.Equal(0f, Time.timeScale);

		time.DoTimeScale(0f, 1f, 1f);
		// The direct set comes after the ease starts; 40 frames later the scale is still 0.25.
		time.TimeScale = 0.25f;
		TestGame.Frames(40, 1f / 30);
		Assert.Equal(0.25f, Time.timeScale);
	}
}

public class UtilRulesTests
{
	[Fact]
	public void TimeAndNumberFormats()
	{
		// 3725.5 s is 62 min 5.5 s: minutes aren't folded into hours and the half second shows as
		// 50.
		Assert.Equal("62:05:50", BXStringUtil.FormatTimeByMMSSMS(3725.5f, "{0}:{1}:{2}"));
		string dd, hh, mm;
		// 90061 s is 86400 + 3600 + 60 + 1: one day, hour and minute, with the leftover second
		// dropped.
		BXStringUtil.ForamtTimeByDDHHMM(90061, out dd, out hh, out mm);
		Assert.Equal("01/01/01", dd + "/" + hh + "/" + mm);
		// The empty piece between the two '#' separators reads as 0.
		Assert.Equal(new[] { 1, 0, 3 }, BXStringUtil.JsonGetIntArray("1##3"));
		Assert.Empty(BXStringUtil.JsonGetIntArray(""));
	}

	[Fact]
	public void WeightedPickSkipsZeroWeightsAndFailsOnEmpty()
	{
		// The pick is random, so it is repeated; only index 1 has weight.
		for (int i = 0; i < 50; i++)
			Assert.Equal(1, BXRandomUtil.RandomPropIndex(new List<float> { 0f, 2f, 0f }));
		Assert.Equal(-1, BXRandomUtil.RandomPropIndex(new List<float>()));
	}

	[Fact]
	public void GzipAndProtobufRoundTrips()
	{
		// 5000 repeated characters compress well, so the packed bytes must be fewer.
		byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('x', 5000) + "end");
		byte[] packed = BXZipUtil.Encode(data);
		Assert.True(packed.Length < data.Length);
		Assert.Equal(data, BXZipUtil.Decode(packed));

		TerrainLevelData level = SerializerUtil.DeserializeClass<TerrainLevelData>(System.IO.File.ReadAllBytes(Resources.Root + "/Data/TerrainData/level_1.bytes"));
		Assert.NotEmpty(level.terrains);
		TerrainLevelData back = SerializerUtil.DeserializeClass<TerrainLevelData>(SerializerUtil.SerializeClass(level));
		Assert.Equal(level.terrains.Keys, back.terrains.Keys);
	}
}
