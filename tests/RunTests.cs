using System;
using System.Text.RegularExpressions;
using System.Threading;
using FairyGUI;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class RunTests
{
	static PlayerController Player { get { return PlayerManager.GetInstance().GetPlayerCtrl(); } }

	// Starts the game as the host does and a run from the home screen, with a fixed random draw; without the tutorial,
	// as a save that went through it holds; on another home, as a save that has bought and chosen it.
	static string StartRun(bool tutorial, int home = 1)
	{
		TestGame.Start();
		// The ad switches come from the stand-in server on its own thread, in real time.
		bool switches = false;
		Until(p => (switches |= p.Contains("广告总开关")) && p.Contains("interface: Home"), 1, 3000, 5);
		if (!tutorial)
		{
			UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
			TeachManager.GetInstance().Init();
		}
		if (home != 1)
		{
			TestSteps.ChooseHome(home);
			TestGame.Restart();
			Until("interface: Home");
		}
		UnityEngine.Random.InitState(5);
		Program.Command("tap Btn_kaishi");
		return Program.Command("frames 40");
	}

	// Runs frames, a few at a time, until the print or the game satisfies done.
	static string Until(Func<string, bool> done, int step = 5, int max = 1500, int sleep = 0)
	{
		for (int i = 0; i < max; i += step)
		{
			string printed = Program.Command("frames " + step);
			if (done(printed)) return printed;
			Thread.Sleep(sleep);
		}
		throw new Xunit.Sdk.XunitException("never happened");
	}

	static string Until(string text, int max = 1500) { return Until(p => p.Contains(text), 5, max); }

	// The number that the host prints for a text of that name ("  Text_fenshu: 1,234").
	static long Shown(string printed, string name)
	{
		Match m = Regex.Match(printed, "\n  " + name + ": [x+]?([0-9,]+)");
		Assert.True(m.Success, name + " not shown");
		return long.Parse(m.Groups[1].Value.Replace(",", ""));
	}

	// The tutorial stops the run at each marker (time stands still) until the taught swipe.
	static void AtMarker() { Until(p => Time.timeScale == 0f); }

	static void PlayTutorial()
	{
		foreach (string key in new[] { "LeftArrow", "RightArrow", "UpArrow", "DownArrow" })
		{
			AtMarker();
			Program.Command("key " + key + " down");
			Program.Command("frames 2");
			Program.Command("key " + key + " up");
		}
	}

	[Fact]
	public void StartedRunShowsScoreGoldAndDistanceGrowing()
	{
		Assert.Contains("window GameUI", StartRun(true));
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);
		string a = Program.Command("frames 20"), b = Program.Command("frames 20");
		Assert.InRange(Shown(a, "Text_fenshu"), 1, Shown(b, "Text_fenshu") - 10);
		// The label lags one change behind the running total.
		Assert.InRange(Shown(b, "Text_fenshu"), (long)TerrainManagerV3.CurRunDistance - 3, (long)TerrainManagerV3.CurRunDistance);
		Assert.True(Shown(b, "Text_shuliang") > Shown(a, "Text_shuliang"));
		Assert.Equal(Shown(b, "Text_shuliang"), GameManager.GetInstance().GetGameCurrency(Currency.Gold));
	}

	[Fact]
	public void SwipesAndKeysMoveJumpAndSlideThePlayerPastTheTutorialsObstacles()
	{
		StartRun(true);
		AtMarker();
		Program.Command("swipe left");
		Until(p => Player.NumberLaneNew == -1 && Player.IsMoveEnd());
		AtMarker();
		Program.Command("swipe right");
		Until(p => Player.NumberLaneNew == 0 && Player.IsMoveEnd());
		AtMarker();
		Program.Command("key UpArrow down");
		Until(p => Player.mStateMachine.CurrentState == PlayerEntityJump.Instance && Player.transform.position.y > 1.5f, 1);
		Program.Command("key UpArrow up");
		AtMarker();
		Program.Command("swipe down");
		Until(p => Player.mStateMachine.CurrentState == PlayerEntityShovel.Instance, 1);
		// Past the bar that only a slide goes under, the run goes on.
		Until(p => Player.transform.position.z > 200f);
		Assert.False(Player.IsFly());
	}

	[Fact]
	public void PickupsTakeEffectAndRunOutAndAnObstacleEndsTheRun()
	{
		StartRun(true);
		PlayTutorial();
		// The magnet also pulls in the coins of the next lane: 5 on the runner's lane and 5 beside it. A coin is
		// counted over three frames after it is reached.
		Program.Command("frames 5");
		long gold = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
		Program.Command("tap Btn_prop_Magnet");
		Assert.True(GameManager.IsMagnet());
		Until("shuzi: x2");
		Assert.Equal(2, GameManager.GetScoreMultiple());
		Until(p => Player.transform.position.z > 200f);
		Assert.Equal(gold + 10, GameManager.GetInstance().GetGameCurrency(Currency.Gold));
		// The plane carries the runner over the track while the magnet and the double score run out.
		Program.Command("tap Btn_prop_Plane");
		Until(p => Player.transform.position.y == 21f);
		Until(p => !GameManager.IsMagnet());
		Until("shuzi: x1");
		Assert.True(Player.IsFly());
		Until(p => !Player.IsFly() && Player.IsGrounded());
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);
		Until("popup HelpMeUI");
		Assert.Equal(GameState.GameOver, GameManager.GetInstance().gameStage);
	}

	[Fact]
	public void PlaneTappedAgainWhileTheFlightFallsStillLands()
	{
		StartRun(false);
		Program.Command("tap Btn_prop_Plane");
		Until(p => Player.mStateMachine.CurrentState == PlayerEntityFlyFlayFall.Instance, 1);
		Program.Command("tap Btn_prop_Plane");
		Until(p => !Player.IsFly() && Player.IsGrounded());
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);
	}

	[Fact]
	public void APlaneFlightCreditsTheCoinsThatTheEnemyRunningAheadLetsAppear()
	{
		// The camera's intro brings the enemy out behind the runner; the flight's coins appear 5 m behind it.
		StartRun(false);
		Program.Command("frames 60");
		long gold = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
		Program.Command("tap Btn_prop_Plane");
		Until(p => !Player.IsFly());
		Assert.Equal(gold + 10, GameManager.GetInstance().GetGameCurrency(Currency.Gold));
		Assert.True(GameManager.GetEnemyPos().z > Player.transform.position.z);
	}

	[Fact]
	public void AFlightOverTheSeasideShowdownsEndLeavesTheRunnerFreeToChangeLanes()
	{
		// The seaside's run opens with the showdown with the enemy, which holds the runner in the middle lane until it
		// passes the showdown's end marker; the plane takes off before it and flies over it.
		StartRun(false, 2);
		Assert.True(GameManager.IsHitEnemyLock());
		Program.Command("tap Btn_prop_Plane");
		Until(p => !Player.IsFly());
		Program.Command("swipe left");
		Program.Command("frames 30");
		Assert.Equal(-4f, Player.transform.position.x, 1);
	}

	[Fact]
	public void DoubleGoldCountsEachCoinTwiceAndAHelmetTakesOneHit()
	{
		StartRun(false);
		Program.Command("tap Btn_prop_Double");
		long gold = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
		Until(p => GameManager.GetInstance().GetGameCurrency(Currency.Gold) != gold, 1);
		Assert.Equal(gold + 2, GameManager.GetInstance().GetGameCurrency(Currency.Gold));
		float worn = Time.time;
		Program.Command("tap Btn_prop_Helmet");
		Until(p => !GameManager.IsHelmet());
		Assert.True(Time.time < worn + 7.5f);
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);
	}

	[Fact]
	public void ASideHitStaggersBackToTheLaneAndASecondWhileDizzyEndsTheRun()
	{
		StartRun(false);
		// A bus on the left lane, beside the runner.
		TerrainObject bus = TerrainManagerV3.GetInstance().GetTerrainSpeciaObject(null, 3, BITypeV2.Static, BISourceType.Objects,
			BIAIActionType.None, 0, 0, new Vector3(-4, 0, Player.transform.position.z + 4), Vector3.zero, Vector3.one);
		bus.CallThisStartDelegate();
		Program.Command("swipe left");
		Until(p => Player.mStateMachine.CurrentState == PlayerEntityStagger.Instance, 1);
		Assert.True(GameManager.IsDizziness());
		Assert.Equal(0f, Player.NumberLaneNew);
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);
		Program.Command("frames 10");
		Program.Command("swipe left");
		Until(p => GameManager.GetInstance().gameStage == GameState.GameOver, 1, 20);
	}

	[Fact]
	public void PauseAndFocusLossStopTheRunUntilResumedAndExitGoesToResults()
	{
		StartRun(false);
		string paused = Program.Command("tap Btn_zanting") + Program.Command("frames 30");
		Assert.Contains("popup GamePauseUI", paused);
		Assert.Equal(Shown(paused, "Text_fenshu"), Shown(Program.Command("tap Btn_back"), "Text_fenshu"));
		long score = Shown(Program.Command("frames 30"), "Text_fenshu");
		Assert.True(score > 0);
		Assert.Contains("popup GameRefocusUI", Program.Command("focus off"));
		Program.Command("focus on");
		Assert.Equal(score, Shown(Program.Command("frames 30"), "Text_fenshu"));
		Program.Command("tap Btn_C");
		Assert.True(Shown(Program.Command("frames 30"), "Text_fenshu") > score);
		Program.Command("tap Btn_zanting");
		Program.Command("tap Btn_exit");
		Assert.Contains("interface: Result", Program.Command("frames 5"));
	}

	[Fact]
	public void ReviveIsPaidWithDiamondsOrAnAdAndOtherwiseTheCountdownEndsTheRun()
	{
		StartRun(false);
		// A window takes taps once it has started, a frame after it shows.
		Until("popup HelpMeUI");
		string refused = Program.Command("frames 1") + Program.Command("tap Btn_fuhuo") + Program.Command("frames 120");
		Assert.Contains("popup juesekubao", refused);
		Assert.Contains("popup HelpMeUI", refused);
		Program.Command("tap Btn_guanbi");
		UserDataManager.GetInstance().AddCurrency(Currency.Diamond, 3, true);
		Program.Command("tap Btn_fuhuo");
		Assert.Equal(1, UserDataManager.GetInstance().GetCurrency(Currency.Diamond));
		Assert.DoesNotContain("HelpMeUI", Program.Command("frames 30"));
		Assert.Equal(GameState.Run, GameManager.GetInstance().gameStage);

		Until("[Btn_mianfei]");
		Program.Command("frames 1");
		Program.Command("tap Btn_mianfei");
		Until(p => GameManager.GetInstance().gameStage == GameState.Run);
		Assert.Equal(2, GameManager.GetInstance().ReviveGameCount);

		Until("popup HelpMeUI");
		Assert.Contains("interface: Result", Until("interface: Result"));
	}

	[Fact]
	public void ResultsCountUpCreditAndSaveGoldKeepTheHighScoreAndDoubleGoldAfterTheAd()
	{
		StartRun(false);
		Until("interface: Result", 3000);
		long score = GameManager.GetInstance().CurGameScore, gold = GameManager.GetInstance().GetGameCurrency(Currency.Gold);
		Assert.True(gold > 0);
		string shown = Program.Command("frames 30");
		Assert.Contains("[Btn_jiayou]", shown);
		Assert.Equal(score, Shown(shown, "Text_fenshu"));
		Assert.Equal(gold, Shown(shown, "Text"));
		Assert.Equal(gold, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
		Program.Command("tap Btn_jiayou");
		Until(p => !p.Contains("[Btn_jiayou]"));
		Assert.Equal(2 * gold, Shown(Program.Command("frames 30"), "Text"));
		Assert.Equal(2 * gold, UserDataManager.GetInstance().GetCurrency(Currency.Gold));

		Program.Command("tap Btn_kaishi");
		Until("interface: Result", 3000);
		long best = Math.Max(score, GameManager.GetInstance().CurGameScore);
		Program.Command("frames 10");
		Program.Command("tap Btn_guanbi");
		Assert.Equal(best, Shown(Until("interface: Home"), "Text_fenshu"));

		// The next start of the game reads them back from the save.
		long owned = UserDataManager.GetInstance().GetCurrency(Currency.Gold);
		string save = Application.persistentDataPath;
		EngineLoop.Quit();
		TestGame.Reset();
		Program.Start(save);
		Assert.Equal(best, Shown(Until("interface: Home", 3000), "Text_fenshu"));
		Assert.Equal(owned, UserDataManager.GetInstance().GetCurrency(Currency.Gold));
	}
}
