/*
 * Drives progression through the host's text commands, then checks both the printed screen and the
 * UserDataManager state: queued eggs and their countdowns, the egg machine, hero purchases and
 * plane upgrades, home buildings and unlocks, and daily tasks. Do sends commands to
 * Program.Command in order and keeps only the last print, so assertions see the screen after the
 * final step. Tests begin with ToHome, often edit save data directly to skip slow setup, and then
 * Restart so the result has to be read back from the save folder. A refused tap is checked by its
 * popup and unchanged data. A paid tap is checked by a balance given exactly the price and left at
 * zero.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Eggs, heroes, home upgrades and daily tasks, driven as the host drives them.</summary>
[Collection("Engine")]
public class ProgressionTests
{
	static UserDataManager User { get { return UserDataManager.GetInstance(); } }

	// Runs the host commands; returns what the host printed after the last one.
	static string Do(params string[] lines)
	{
		// Earlier prints are dropped. An empty argument list returns "".
		string last = "";
		foreach (string line in lines) last = Program.Command(line);
		return last;
	}

	static void ToHome()
	{
		TestGame.Start();
		Do("frames 62");
	}

	// The host's input ends and a new host process starts on the same save folder.
	static void Restart()
	{
		TestGame.Restart();
		Do("frames 62");
	}

	/// <summary>
	/// Adds up every currency from Gold through PropMagnet in enum order. A prize of any of these
	/// raises the sum, whatever its kind.
	/// </summary>
	static long Owned()
	{
		long sum = 0;
		for (Currency c = Currency.Gold; c <= Currency.PropMagnet; c++) sum += User.GetCurrency(c);
		return sum;
	}

	/// <summary>
	/// AllPlayerInf is indexed from 0, and GetPlayer takes the id returned here, not the index.
	/// </summary>
	static int Hero(int index) { return PlayerManager.GetInstance().AllPlayerInf[index].id; }

	// The hero screen; in the tutorial its entry shows once the home screen has been browsed away and back.
	static string ToHeroes()
	{
		Do("tap Btn_you", "frames 40", "tap Btn_left", "frames 60");
		return Do("tap zhu", "frames 30");
	}

	[Fact]
	public void QueuedEggCountsDownAcrossARestartThenRevealsAPrizeATap()
	{
		ToHome();
		User.AddBoxCurrency(Currency.Egg_green);
		Do("tap Btn_baoxianxiang", "frames 30");
		// normalboxCD: one minute.
		Assert.Matches("倒计时: 00:(00:59|01:00)", Do("tap Btn_jihuo"));

		Restart();
		// The remaining time came from the save: it kept counting down after the restart instead
		// of starting over at a minute.
		Assert.Matches("倒计时: 00:00:5[0-9]", Do("tap Btn_baoxianxiang", "frames 30"));
		// Sixty frames with 1f outlast the under-a-minute countdown, so the next frame shows the
		// open button.
		TestGame.Frames(60, 1f);
		Assert.Contains("[Btn_dakaianniu]", Do("frames 1"));
		long owned = Owned();
		Do("tap Btn_dakaianniu");
		// The egg leaves the queue on the tap, before any prize is shown.
		Assert.Empty(User.GetEggList());
		for (int prize = 0; prize < 3; prize++)
		{
			Assert.Contains("popup EggUI_Open", Do(prize == 0 ? "frames 40" : "tap Btn_continue"));
			// Each of the three prizes must raise the owned total.
			Assert.True(Owned() > owned);
			owned = Owned();
		}
		// A fourth continue shows no further prize.
		Assert.DoesNotContain("popup EggUI_Open", Do("tap Btn_continue"));

		Restart();
		// Prizes were saved as they were granted; the restart neither loses nor repeats them.
		Assert.Equal(owned, Owned());
		Assert.Contains("[Btn_jihuo]", Do("tap Btn_baoxianxiang", "frames 30"));
	}

	[Fact]
	public void EggSkipAndMachineChargeTheirPricesOrAreRefused()
	{
		ToHome();
		// A run's treasure box queues as the eggs do.
		User.AddBoxCurrency(Currency.TreasureBox);
		User.AddBoxCurrency(Currency.Egg_blue);
		Do("tap Btn_baoxianxiang", "frames 30", "tap Btn_jihuo", "frames 1");
		// A minute left costs one firecracker.
		Assert.Contains("popup juesekubao", Do("tap Btn_shoufei"));
		// Without a firecracker the skip only opens the shortage popup, and both queued items
		// stay.
		Assert.Equal(2, User.GetEggList().Count);
		Do("tap Btn_guanbi", "frames 10");
		User.AddCurrency(Currency.Firecracker, 1);
		Do("tap Btn_shoufei");
		Assert.Equal(0, User.GetCurrency(Currency.Firecracker));
		Assert.Single(User.GetEggList());
		// The skipped egg's three prizes are shown and dismissed.
		Do("frames 40", "tap Btn_continue", "tap Btn_continue", "tap Btn_continue", "frames 40");

		// The machine opens free once, then costs 20 diamonds until its own timer ends.
		Do("tap Btn_lijidakai1", "frames 40", "tap Btn_continue", "tap Btn_continue", "tap Btn_continue");
		string locked = Do("frames 40");
		// The machine's own countdown is about two minutes, shown just after it started.
		Assert.Matches("免费倒计时: 00:01:5[0-9]", locked);
		Assert.DoesNotContain("[Btn_lijidakai1]", locked);
		// Empties the diamonds so the paid open is refused.
		User.SubCurrency(Currency.Diamond, User.GetCurrency(Currency.Diamond));
		Assert.Contains("popup juesekubao", Do("tap Btn_daojishi"));
		Do("tap Btn_guanbi", "frames 10");
		User.AddCurrency(Currency.Diamond, 20);
		Do("tap Btn_daojishi");
		Assert.Equal(0, User.GetCurrency(Currency.Diamond));
		Assert.Contains("popup EggUI_Open", Do("frames 60"));
		Do("tap Btn_continue", "tap Btn_continue", "tap Btn_continue");
		// These frames outlast the machine's countdown, so the free open comes back.
		TestGame.Frames(120, 1f);
		Assert.Contains("[Btn_lijidakai1]", Do("frames 1"));
	}

	[Fact]
	public void SkippedEggLeavesTheNextEggToItsOwnCountdown()
	{
		ToHome();
		User.AddBoxCurrency(Currency.Egg_green);
		User.AddBoxCurrency(Currency.Egg_blue);
		User.AddCurrency(Currency.Firecracker, 1);
		Do("tap Btn_baoxianxiang", "frames 30", "tap Btn_jihuo", "frames 1", "tap Btn_shoufei");
		Do("frames 40", "tap Btn_continue", "tap Btn_continue", "tap Btn_continue", "frames 40");
		// The skipped egg's minute runs out: the next egg still has to be started.
		TestGame.Frames(60, 1f);
		// One frame after the time passes, the screen must offer to start the next egg, not to
		// open it.
		string next = Do("frames 1");
		Assert.Contains("[Btn_jihuo]", next);
		Assert.DoesNotContain("[Btn_dakaianniu]", next);
	}

	[Fact]
	public void HeroesBrowseBuySelectAndUpgradeAndStaySoAfterARestart()
	{
		ToHome();
		string first = ToHeroes();
		Assert.Contains("roleName: 小猪", first);
		Assert.Contains("[Btn_HaveSelelct]", first);
		// The second hero is unlocked by the second home, not bought.
		Assert.Contains("roleName: 开启第二关解锁菲菲", Do("tap Btn_you", "frames 30"));
		Assert.Contains("开启第二关解锁角色", Do("tap Btn_BuyPlayer"));
		Assert.Contains("roleName: 呆呆", Do("tap Btn_you", "frames 30"));
		Assert.Contains("popup juesekubao", Do("tap Btn_BuyPlayer"));
		// The refused purchase leaves the third hero locked.
		Assert.True(User.GetPlayer(Hero(2)).isLock);
		Do("tap Btn_guanbi", "frames 10");

		User.AddCurrency(Currency.Diamond, 100);
		Assert.Contains("[Btn_Select]", Do("tap Btn_BuyPlayer", "frames 30"));
		Assert.Equal(0, User.GetCurrency(Currency.Diamond));
		Assert.Contains("[Btn_HaveSelelct]", Do("tap Btn_Select", "frames 10"));
		// Its plane is at level 2: the third level costs 2000 gold.
		User.AddCurrency(Currency.Gold, 2000);
		// The argument 3 is taken as given by the host; the full 2000 is spent.
		Do("tap Btn_xiaohao 3", "frames 10");
		Assert.Equal(0, User.GetCurrency(Currency.Gold));

		Restart();
		string again = ToHeroes();
		Assert.Contains("roleName: 呆呆", again);
		Assert.Contains("[Btn_HaveSelelct]", again);
		// The next upgrade price, 4000, shows that level 3 was saved.
		Assert.Contains("title: 4000", again);
		Assert.Equal(3, User.GetPlayer(Hero(2)).planeLv);
	}

	[Fact]
	public void HeroUpgradeIsRefusedWithoutItsPriceAndEndsAtTheTopLevel()
	{
		ToHome();
		SPlayer hero = User.GetPlayer(Hero(0));
		// Sets the level in memory only; the upgrades below are what reach the save.
		hero.planeLv = 3;
		Assert.Contains("title: 4000", ToHeroes());
		User.AddCurrency(Currency.Gold, 3999);
		Assert.Contains("popup juesekubao", Do("tap Btn_xiaohao 3"));
		Assert.Equal(3, hero.planeLv);
		Do("tap Btn_guanbi", "frames 10");

		// 3999 + 8001 = 12000 pays level 4 (4000) and then level 5 (8000) exactly.
		User.AddCurrency(Currency.Gold, 1 + 8000);
		Assert.Contains("title: 8000", Do("tap Btn_xiaohao 3", "frames 10"));
		string top = Do("tap Btn_xiaohao 3", "frames 10");
		Assert.Equal(5, hero.planeLv);
		Assert.Equal(0, User.GetCurrency(Currency.Gold));
		// At level 5 the print holds three Btn_xiaohao entries, and the balance stays at 0.
		Assert.Equal(3, Regex.Matches(top, @"\[Btn_xiaohao\]").Count);

		Restart();
		Assert.Equal(5, User.GetPlayer(Hero(0)).planeLv);
	}

	[Fact]
	public void HomeBuildingsUpgradeForGoldOneLevelAtATimeAndStaySo()
	{
		ToHome();
		int home = User.DefHomeId;
		// A building stands at level 1: its row asks the price of level 2 (the second building: 800 gold).
		Assert.Contains("title: 800", Do("tap Btn_qianghua", "frames 30"));
		Assert.Contains("popup Tishiwenzi", Do("tap Btn_buidl 6"));
		Do("tap Btn_guanbi", "frames 10");
		User.AddCurrency(Currency.Gold, 2000);
		// Only the next level of a building can be bought.
		Do("tap Btn_buidl 7", "frames 10");
		Assert.Equal(2000, User.GetCurrency(Currency.Gold));
		// 2000 − 800 = 1200 left. The row now asks 1200 for level 3 and shows x2.
		string done = Do("tap Btn_buidl 6", "frames 200");
		Assert.Contains("title: 1200", done);
		Assert.Contains("x2", done);
		Assert.Equal(1200, User.GetCurrency(Currency.Gold));

		Restart();
		// GetHomeEntryLevel takes the building type, 2, not the slot.
		Assert.Equal(2, User.GetHomeEntryLevel(User.GetHome(home), 2));
		Assert.Contains("title: 1200", Do("tap Btn_qianghua", "frames 30"));
		Do("tap Btn_buidl 7", "frames 200");
		Assert.Equal(3, User.GetHomeEntryLevel(User.GetHome(home), 2));
		Assert.Equal(0, User.GetCurrency(Currency.Gold));
	}

	[Fact]
	public void TopLevelOfEveryBuildingOpensTheNextHomeAndItsHero()
	{
		ToHome();
		int home = User.DefHomeId;
		// Sets all four buildings to level 4, so each has only its top level left.
		for (int type = 1; type <= 4; type++) User.SetHomeData(home, type, 4);
		// 10000 gold, the sum of the four top-level prices, so a full run of buys ends at 0.
		User.AddCurrency(Currency.Gold, 1000 + 2000 + 3000 + 4000);
		Do("tap Btn_qianghua", "frames 30");
		// Slots 4, 9, 14 and 19 are level 5 of buildings 1 to 4.
		foreach (int slot in new[] { 4, 9, 14, 19 }) Do("tap Btn_buidl " + slot, "frames 200");
		Assert.Contains("popup UIUnLockRoleEffect", Do("frames 200"));
		Assert.Equal(0, User.GetCurrency(Currency.Gold));
		Assert.False(User.GetHome(home + 1).isLock);
		Assert.False(User.GetPlayer(Hero(1)).isLock);
	}

	[Fact]
	public void LockedHomeIsBoughtForItsPriceAndUnlocksItsHero()
	{
		ToHome();
		int home = User.DefHomeId + 1;
		string locked = Do("tap Btn_you", "frames 40");
		Assert.Contains("popup Lock_building", locked);
		Assert.Contains("Txt_title: 海边小镇", locked);
		Assert.Contains("popup juesekubao", Do("tap Btn_buy"));
		Assert.True(User.GetHome(home).isLock);
		Do("tap Btn_guanbi", "frames 10");

		User.AddCurrency(Currency.Firecracker, 100);
		Assert.Contains("popup UIUnLockRoleEffect", Do("tap Btn_buy", "frames 230"));
		// The home costs 100 firecrackers; all are spent.
		Assert.Equal(0, User.GetCurrency(Currency.Firecracker));
		Assert.False(User.GetPlayer(Hero(1)).isLock);
		// AnyClick closes the hero-unlock effect.
		Assert.DoesNotContain("UIUnLockRoleEffect", Do("tap AnyClick", "frames 30"));

		Restart();
		Assert.False(User.GetHome(home).isLock);
		string open = Do("tap Btn_you", "frames 60");
		Assert.DoesNotContain("Lock_building", open);
		Assert.Contains("[Btn_kaishi]", open);
	}

	// Past the tutorial, on that day of the tasks, today's task is to run 20 metres (task 1, condition 2).
	static void ToHomeWithTask(int day)
	{
		ToHome();
		// Marks the tutorial finished so the home screen behaves as for a player past it.
		User.GetTeach().teachType = (int)TeachId.Finish;
		STask task = User.GetCurTask();
		task.dayCount = day;
		task.randomTaskId = 1;
		// Index 1 in the list; the shared comment above counts it as the second condition.
		task.conditionIndex = new List<int> { 1 };
		task.taskPlan = new List<float> { 0 };
		task.taskMaxPlan = new List<float> { 20 };
		// Saved and restarted so the task is loaded from the save, not kept from memory.
		User.Save(false);
		Restart();
	}

	[Fact]
	public void DailyTaskMovesWithARunAndGivesItsDayRewardOnce()
	{
		ToHomeWithTask(1);
		string shown = Do("tap Btn_Task", "frames 10");
		Assert.Contains("Text_Count: 20米", shown);
		Assert.Contains("下一个任务", shown);

		Do("tap Btn_Close", "frames 10", "tap Btn_kaishi", "frames 300", "frames 300");
		Assert.Equal(FUIInterfaceId.Result, FUIManager.Instance.GetCurInterface());
		// State 2 is the completed task after a run of at least 20 metres.
		Assert.Equal(2, User.GetCurTask().taskState);
		long gold = User.GetCurrency(Currency.Gold);
		// At least 100 gold after the run, counting the day reward.
		Assert.True(gold >= 100);

		Do("tap Btn_kaishi", "frames 300", "frames 300");
		// A second run adds under 100, so the day reward was not granted again.
		Assert.InRange(User.GetCurrency(Currency.Gold) - gold, 0, 99);
		Restart();
		// After the restart the day counter reads 2, and progress stays at the full 20.
		Assert.Equal(2, User.GetCurTask().dayCount);
		Assert.Equal(20, User.GetCurTask().taskPlan[0]);
	}

	[Fact]
	public void FifthDaysTreasureBoxQueuesOnTheEggScreen()
	{
		ToHomeWithTask(5);
		Do("tap Btn_kaishi", "frames 300", "frames 300");
		Restart();
		Assert.Contains(Currency.TreasureBox, User.GetEggList());
	}

	[Fact]
	public void TaskIsRolledAgainAtItsRefreshTimeAndListsTheDaysOfItsPage()
	{
		ToHome();
		STask task = User.GetCurTask();
		task.taskState = 2;
		task.dayCount = 5;
		// A refresh time 1 ms in the past makes the next load reroll the task.
		task.refreshTimeLong = BXDateUtil.CurrentMs() - 1;
		// Saves only the task data before the restart reads it.
		User.SoleSaveTask();
		Restart();
		task = User.GetCurTask();
		Assert.Equal(1, task.taskState);
		Assert.Equal(5, task.dayCount);
		// The reroll keeps the day, resets the state to 1, and sets a refresh time in the future.
		Assert.True(task.refreshTimeLong > BXDateUtil.CurrentMs());
		string days = Do("tap Btn_Task", "frames 10");
		// The fifth day is the last of the first page of five.
		Assert.Contains("title: 第5天", days);
		Assert.DoesNotContain("title: 第6天", days);
	}
}
