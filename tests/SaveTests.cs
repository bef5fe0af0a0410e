/*
 * Tests of the user save and the date helpers. Each test runs on a new engine state and a new save
 * folder. One test writes progress through the separate save calls, starts the engine again,
 * reloads the config and reads every value back. The others check refused spending, the four-slot
 * egg queue, the millisecond clocks and the once-a-day date check. The Engine collection keeps
 * these tests from running in parallel, because they share the game's singletons and static
 * fields.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class SaveTests
{
	/// <summary>
	/// xUnit builds a new instance for each Fact, so every test starts from TestGame.Reset with its
	/// own temporary save folder.
	/// </summary>
	public SaveTests() { TestGame.Reset(); }

	[Fact]
	public void ProgressIsReadBackByANewStart()
	{
		// The config tables load first, because LastHeroId reads the hero table that they fill.
		TestSteps.LoadConfig();
		UserDataManager user = UserDataManager.GetInstance();
		int hero = TestSteps.LastHeroId(), home = user.DefHomeId;
		user.AddCurrency(Currency.Gold, 120);
		user.AddBoxCurrency(Currency.Egg_blue);
		user.GetUser().highScores = 900;
		// Each part of the save is written by its own call right after it changes; the readback
		// below checks all four parts.
		user.SaveGameResult();
		user.GetPlayer(hero).isLock = false;
		user.GetPlayer(hero).magnetLv = 3;
		user.SavePlayerUpgrade();
		user.SetHomeData(home, 2, 4);
		user.SaveHomeUpgrade();
		user.SetGameSetting(SettingType.music, 0);
		user.SoleSaveGameSetting();

		// This is a new start on the same save folder, so every value asserted below has to come
		// from what was written to disk.
		EngineLoop.Reset();
		TestSteps.LoadConfig();
		user = UserDataManager.GetInstance();
		Assert.Equal(120, user.GetCurrency(Currency.Gold));
		Assert.Equal(900, user.GetUser().highScores);
		Assert.Equal(Currency.Egg_blue, Assert.Single(user.GetEggList()));
		Assert.False(user.GetPlayer(hero).isLock);
		Assert.Equal(3, user.GetPlayer(hero).magnetLv);
		Assert.Equal(4, user.GetHomeEntryLevel(user.GetHome(home), 2));
		Assert.Equal(0, user.GetGameSetting(SettingType.music));
		// Sound was never set, so it reads back as 1.
		Assert.Equal(1, user.GetGameSetting(SettingType.sound));
	}

	[Fact]
	public void SpendingMoreThanHeldIsRefusedAndTakesNothing()
	{
		UserDataManager user = UserDataManager.GetInstance();
		user.AddCurrency(Currency.Gold, 50);
		// Asking for 51 of 50 returns false and leaves the balance whole. Diamond was never added,
		// so even 1 is refused below.
		Assert.False(user.SubCurrency(Currency.Gold, 51));
		Assert.Equal(50, user.GetCurrency(Currency.Gold));
		Assert.True(user.SubCurrency(Currency.Gold, 50));
		Assert.Equal(0, user.GetCurrency(Currency.Gold));
		Assert.False(user.SubCurrency(Currency.Diamond, 1));
	}

	[Fact]
	public void EggQueueHoldsFourAndOpensTheOldestFirst()
	{
		UserDataManager user = UserDataManager.GetInstance();
		// Four boxes fill the queue, and blue appears twice; the fifth add is refused. GetCurrency
		// counts the queued entries, so blue reads 2 and the refused Egg_color reads 0.
		Currency[] eggs = { Currency.Egg_blue, Currency.Egg_green, Currency.TreasureBox, Currency.Egg_blue };
		foreach (Currency egg in eggs)
			Assert.True(user.AddBoxCurrency(egg));
		Assert.False(user.AddBoxCurrency(Currency.Egg_color));
		Assert.Equal(2, user.GetCurrency(Currency.Egg_blue));
		Assert.Equal(0, user.GetCurrency(Currency.Egg_color));

		// This drops the oldest entry, the first blue, leaving green, TreasureBox, blue, so the
		// blue count falls to 1.
		user.RemoveFirstBoxCurrency();
		Assert.Equal(eggs.Skip(1), user.GetEggList());
		Assert.Equal(1, user.GetCurrency(Currency.Egg_blue));
	}

	[Fact]
	public void ClocksCountMillisecondsAndTheNextLocalMidnightIsWithinADay()
	{
		long now = BXDateUtil.CurrentMs();
		// The next local midnight lies between 1 ms and one whole day (86,400,000 ms) ahead of
		// CurrentMs.
		Assert.InRange(BXDateUtil.DateTimeToMs(DateTime.Today.AddDays(1)) - now, 1, 86400000L);
		double offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMilliseconds;
		// CurrentMs runs ahead of CurrentUnixMs by the local UTC offset, within a second; at UTC+2
		// that gap is 7,200,000 ms.
		Assert.InRange(now - BXDateUtil.CurrentUnixMs() - offset, -1000, 1000);
	}

	[Fact]
	public void NewDayIsSeenOnceAndKeptOverANewStart()
	{
		// On a new save the first check reports a new day, and a second check on the same day does
		// not.
		Assert.True(new GameObject("date").AddComponent<BXDateManager>().CheckNextDate());
		Assert.False(BXDateManager.Instance.CheckNextDate());
		EngineLoop.Quit();
		// After quit and reset, a new manager still sees no new day, so the first check's result
		// was stored.
		EngineLoop.Reset();
		BXDateManager date = new GameObject("date").AddComponent<BXDateManager>();
		Assert.False(date.CheckNextDate());

		// Moving the stored last time back by one day makes the next check report a new day
		// exactly once.
		PlayerPrefs.SetString("bx_date_last_time_key", (BXDateUtil.CurrentUnixMs() - 86400000L).ToString());
		date.Load();
		Assert.True(date.CheckNextDate());
		Assert.False(date.CheckNextDate());
	}
}
