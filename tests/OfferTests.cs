using System.Collections.Generic;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;
using static TestGame;

[Collection("Engine")]
public class OfferTests
{
	static UserDataManager Data { get { return UserDataManager.GetInstance(); } }

	// Runs frames until the host prints the text; the stand-in servers answer on their own thread, in real time.
	static string Until(string text)
	{
		return Until(printed => printed.Contains(text), text);
	}

	static string Until(System.Func<string, bool> done, string what = "the condition")
	{
		for (System.Diagnostics.Stopwatch waited = System.Diagnostics.Stopwatch.StartNew(); waited.Elapsed.TotalSeconds < 20; Thread.Sleep(2))
		{
			string printed = Do("frames 1");
			if (done(printed)) return printed;
		}
		throw new Xunit.Sdk.XunitException("never printed: " + what);
	}

	static void ToHome()
	{
		TestGame.Start();
		Until("广告总开关");
		Until("interface: Home");
		Do("frames 10");
	}

	// The game quits and starts again on the same save.
	static void Restart()
	{
		TestGame.Restart();
		Until("广告总开关");
		Until("interface: Home");
		Do("frames 10");
	}

	// The tutorial's last step, as a save that went through it holds.
	static void EndTutorial()
	{
		Data.GetTeach().teachType = (int)TeachId.Finish;
		TeachManager.GetInstance().Init();
		Do("frames 1");
	}

	[Fact]
	public void SettingRowsToggleAndStayAfterARestartAndItsButtonsOpenHelpAndGiftCode()
	{
		ToHome();
		Do("tap Btn_shezhi", "frames 15", "tap Btn_Setting 0", "tap Btn_Setting 2");
		Restart();

		string rows = Do("tap Btn_shezhi", "frames 15");
		Assert.Contains("[Btn_Setting]\n  title: 音乐\n  [Btn_Setting] duihao\n  title: 音效\n  [Btn_Setting] duihao\n  title: 高画质体验", rows);
		Assert.False(Constant.IsBGMOn);
		Assert.Contains("Text_1: " + PropertyManager.GetInstance().GetPrototypeValue<GameInfoStringPO>((int)GameInfoStringId.help).content,
			Do("tap Btn_bangzhuxinxi", "frames 10"));
		Do("tap Btn_guanbi", "frames 10");
		Assert.Contains("Text: " + PropertyManager.GetInstance().GetPrototypeValue<GameInfoStringPO>((int)GameInfoStringId.kfs).title,
			Do("tap Btn_kaifashang", "frames 10"));
		Do("tap Btn_guanbi", "frames 10", "tap Btn_DuiHuan");
		string code = Do("frames 10");
		Assert.Contains("popup CodeUI", code);
		Assert.DoesNotContain("popup GameSettingUI", code);
	}

	[Fact]
	public void GiftCodeCreditsWhatTheServerGrantsAndShowsWhyItRefuses()
	{
		GiftCodeServer.Add("OFFERS-1", "开服礼包", 5, 1, 300, 2, 20, 1, 200);
		ToHome();
		long gold = Data.GetCurrency(Currency.Gold), diamonds = Data.GetCurrency(Currency.Diamond);
		Do("tap Btn_shezhi", "frames 15", "tap Btn_DuiHuan", "frames 10");
		Assert.Contains("popup WaitUI", Do("type Input OFFERS-1", "tap Btn_exchange"));
		string tips = Until("popup RewardTips");
		Assert.Contains("desc: 开服礼包\n  [BJ_icon_4]\n  Text_shu: x 500\n  [BJ_icon_4]\n  Text_shu: x 20", tips);
		Assert.DoesNotContain("popup WaitUI", tips);
		Assert.Equal(new[] { gold + 500, diamonds + 20 }, new[] { Data.GetCurrency(Currency.Gold), Data.GetCurrency(Currency.Diamond) });

		Do("tap Btn_guanbi", "frames 10", "tap Btn_shezhi", "frames 15", "tap Btn_DuiHuan", "frames 10", "type Input OFFERS-1", "tap Btn_exchange");
		Until("Text: 该用户已使用过该批次激活码!");
		Do("tap Btn_enter", "frames 10", "type Input", "tap Btn_exchange");
		Until("请求参数错误");
		Assert.Equal(gold + 500, Data.GetCurrency(Currency.Gold));
	}

	[Fact]
	public void PurchaseEndsUnpaidAndGrantsThePackOnceOnlyWhenBillingSaysPaid()
	{
		ToHome();
		long fireworks = Data.GetCurrency(Currency.Firecracker);
		Do("tap Btn_goumaijuese", "frames 15");
		Assert.Contains("popup WaitUI", Do("tap Btn_dakai"));
		// The SDK's item table is one of its hidden config files, so it orders nothing.
		Until("Text: 配置文件错误!");

		// With the items that file would hold, the purchase goes to the billing stand-in.
		JALSAVIOPayManager.Instance.PayConfig.Config = new BXGamePayConfig { items = new Dictionary<string, BXPayItemData> {
			{ "PAY_ID_7", new BXPayItemData { payId = "PAY_ID_7", custom = new Dictionary<string, string> { { "price", "18" } } } } } };
		Do("tap Btn_enter", "frames 15", "tap Btn_dakai");
		Until("未支付");
		Assert.Equal(fireworks, Data.GetCurrency(Currency.Firecracker));
		Assert.True(Data.GetPlayer(2002).isLock);

		BillingServer.SetPaid("PAY_ID_7");
		Do("tap Btn_enter", "frames 15", "tap Btn_dakai");
		Assert.Contains("Text_shu: x 60", Until("popup RewardTips"));
		Do("frames 60");
		Assert.Equal(fireworks + 60, Data.GetCurrency(Currency.Firecracker));
		Assert.False(Data.GetPlayer(2002).isLock);
	}

	[Fact]
	public void HeroGiftPacksAskedForAHeroWithoutAPackShowEveryPack()
	{
		ToHome();
		FUIWindow_haohualibaoVO packs = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
		// The first hero is owned from the start: no pack sells it.
		packs.SetupVisible(PlayerManager.GetInstance().AllPlayerInf[0].id);
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Do("frames 5"), @"\[Btn_dakai\]").Count);
		Assert.DoesNotContain(null, PlayerGiftManager.GetInstance().GetGifts());
	}

	[Fact]
	public void EachAdSwitchFromTheServerTurnsOnlyItsOwnAdOnOrOff()
	{
		ParameterServer.Set("AD_OPEN_EGG_SWITCH", "0");
		try
		{
			ToHome();
			EndTutorial();
			bool? egg = null, gift = null;
			ADManager.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, ready => egg = ready);
			ADManager.GetInstance().IsAwardADReady(ADManager.ADID.close_haohua_gift, ready => gift = ready);
			Until(printed => egg.HasValue && gift.HasValue);
			Assert.False(egg.Value);
			Assert.True(gift.Value);
		}
		finally { ParameterServer.Set("AD_OPEN_EGG_SWITCH", "1"); }
	}

	[Fact]
	public void FreeEggAdThatIsNotWatchedLeavesTheEggMachineOpenable()
	{
		ToHome();
		EndTutorial();
		Data.AddBoxCurrency(Currency.Egg_green);
		Assert.Contains("[Btn_mianfei]", Do("tap Btn_baoxianxiang", "frames 30"));
		// An ad watched elsewhere puts the free-egg ad in its cooldown, so the button's ad is not played.
		bool watched = false;
		ADManager.GetInstance().PlayAwardVideo(ADManager.ADID.free_open_egg, (type, desc) => watched = type == 1);
		Until(printed => watched);
		Do("tap Btn_mianfei", "frames 5");
		Assert.Single(Data.GetEggList());
		Assert.Contains("popup EggUI_Open", Do("tap Btn_lijidakai1", "frames 60"));
	}

	[Fact]
	public void AdOfferedAfterATradeIsRefusedGrantsItsRewardWhenWatched()
	{
		ToHome();
		// The trade prompt of a home upgrade that lacks gold; no ad offers a free upgrade while the tutorial runs.
		Do("tap Btn_qianghua", "frames 30", "tap Btn_buidl 1", "frames 15");
		EndTutorial();
		Do("tap Btn_huobi", "frames 15", "tap Btn_guanbi");
		Until("popup JiangLi");
		long before = Data.GetCurrency(Currency.Firecracker);
		Do("tap Btn_guankashipin");
		string tips = Until("popup RewardTips");
		long got = Data.GetCurrency(Currency.Firecracker) - before;
		RandomAwardInfPO table = PropertyManager.GetInstance().GetPrototypeValue<RandomAwardInfPO>((int)Currency.Firecracker);
		Assert.InRange(got, table.min, table.max);
		Assert.Contains("Text_shu: x " + got, tips);
	}

	[Fact]
	public void AdOfferedForMissingFragmentsOfAHeroPropGrantsThemWhenWatched()
	{
		ToHome();
		EndTutorial();
		// The first prop's next level costs fragments, which a new save lacks.
		Do("tap Btn_you", "frames 40", "tap Btn_left", "frames 60", "tap zhu", "frames 30", "tap Btn_xiaohao 0", "frames 15", "tap Btn_guanbi");
		Until("popup JiangLi");
		Currency offered = (Currency)FUIPopupManager.GetInstance().GetWindowById<FUIWindow_JiangLiVO>(FUIWindowId.JiangLi).awardType;
		Assert.InRange(offered, Currency.PropDouble, Currency.PropMagnet);
		Do("tap Btn_guankashipin");
		Until("popup RewardTips");
		RandomAwardInfPO table = PropertyManager.GetInstance().GetPrototypeValue<RandomAwardInfPO>((int)offered);
		Assert.InRange(Data.GetCurrency(offered), table.min, table.max);
	}

	[Fact]
	public void TradePromptTradesOnlyWithEnoughAndRewardTipsRunsItsHandlerOnce()
	{
		ToHome();
		Do("tap Btn_qianghua", "frames 30", "tap Btn_buidl 6", "frames 15");
		Assert.Contains("popup juesekubao", Do("tap Btn_huobi", "frames 15"));
		Do("tap Btn_guanbi", "frames 15");

		Data.AddCurrency(Currency.Firecracker, 20);
		Data.AddCurrency(Currency.Gold, 50);
		long fireworks = Data.GetCurrency(Currency.Firecracker);
		Assert.DoesNotContain("popup Tishiwenzi", Do("tap Btn_huobi", "frames 15"));
		// The whole gold balance and the asked 800 / (60 - 1) fireworks go.
		Assert.Equal(new long[] { 0, fireworks - 13 }, new[] { Data.GetCurrency(Currency.Gold), Data.GetCurrency(Currency.Firecracker) });

		int ran = 0;
		((FUIWindow_RewardTipsVO)FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.RewardTips)).Initialize(1, 100, "", () => ran++);
		Assert.Contains("Text_shu: x 100", Do("frames 10"));
		Do("tap Btn_guanbi", "frames 10");
		Assert.Equal(1, ran);
	}

	[Fact]
	public void TheKeptBallIsShotAtTheGoalAndTheLanesPrizeIsGranted()
	{
		// A save that has the seaside, whose run opens with a football pass.
		ToHome();
		EndTutorial();
		TestSteps.ChooseHome(2);
		Restart();

		// The shot leaves from lane 0: the middle prize of GoalAwardInfoPO 86, award 5 (5 diamonds); no chooser opens.
		long diamonds = Data.GetCurrency(Currency.Diamond);
		Do("tap Btn_kaishi");
		Assert.DoesNotContain("popup FootballReward", Until("text_number: +5"));
		Assert.Equal(diamonds + 5, Data.GetCurrency(Currency.Diamond));
	}

	// The tutorial's run stops at each marker (time stands still) until the taught swipe; then it runs into the end.
	static string TutorialRun()
	{
		Do("tap Btn_kaishi");
		foreach (string swipe in new[] { "left", "right", "up", "down" })
		{
			Until(p => Time.timeScale == 0f, "marker");
			Do("swipe " + swipe, "frames 2");
		}
		return Until("interface: Result");
	}

	[Fact]
	public void TutorialStepsShowInOrderAreSavedAndAreSkippedOnceDone()
	{
		ToHome();
		STeach teach = Data.GetTeach();
		Assert.Contains("Umeng.Event(Teach_running_finish", TutorialRun() + Do("frames 5"));
		Assert.Equal(TeachId.InHomeUpgrade, (TeachId)teach.teachType);

		Do("tap Btn_qianghua");
		Until("[Btn_teach_sc_xiaohao]");
		// The taught building's next level, paid with the tutorial run's gold.
		Assert.Contains("Umeng.Event(Teach_homeUpgrade_finish", Do("tap Btn_teach_sc_xiaohao"));
		Assert.Equal(TeachId.UpgradeSc_Finish, (TeachId)teach.teachType);
		Assert.Equal(2, Data.GetHomeEntryLevel(Data.GetHome(Data.DefHomeId), 1));

		Do("tap Btn_guanbi");
		Until("interface: Home");
		Do("frames 10", "tap Btn_kaishi");
		Until("interface: Result");
		Assert.Contains("Umeng.Event(Teach_open_egg", Do("frames 5"));
		Assert.Equal(TeachId.InTreasureBox, (TeachId)teach.teachType);

		Do("tap Btn_baoxianxiang", "frames 30");
		Assert.Contains("Umeng.Event(Teach_open_freeEgg", Do("tap Btn_jihuo", "frames 30"));
		Do("tap Btn_mianfei", "frames 60");
		Assert.Equal(TeachId.TreasureBuyOpen, (TeachId)teach.teachType);
		Do("tap Btn_continue", "frames 10", "tap Btn_continue", "frames 10", "tap Btn_continue", "frames 30", "tap Btn_lijidakai1", "frames 60");
		Assert.Equal(TeachId.TreasureClickFreeFinish, (TeachId)teach.teachType);
		Do("tap Btn_continue", "frames 10", "tap Btn_continue", "frames 10", "tap Btn_continue", "frames 30", "tap Btn_guanbi");
		Assert.Contains("Umeng.Event(Teach_finish", Until("interface: Home") + Do("frames 5"));
		Assert.Equal(TeachId.Finish, (TeachId)teach.teachType);

		// A later start skips the tutorial: the home's tutorial-only button is gone and ads are no longer held back.
		Restart();
		string home = Do("frames 30");
		Assert.DoesNotContain("[Btn_bisia]", home);
		Assert.DoesNotContain("teach Not ad", home);
	}

	[Fact]
	public void TutorialCopyOfABuildingIsNotShownOnceTheTutorialIsDone()
	{
		ToHome();
		EndTutorial();
		Assert.DoesNotContain("Btn_teach_sc_xiaohao", Do("tap Btn_qianghua", "frames 30"));
	}

	[Fact]
	public void BackOnTheHomeQuitsOnceTheSdkConfirmsItsExit()
	{
		ToHome();
		Do("key Escape down", "frames 1", "key Escape up", "frames 10");
		Assert.True(EngineLoop.HasQuit);
	}

	[Fact]
	public void APropUpgradedToItsTopLevelIsNotOfferedTheFreeVideoUpgradeOnLaterOpenings()
	{
		ToHome();
		EndTutorial();
		SPlayer hero = Data.GetPlayer(PlayerManager.GetInstance().AllPlayerInf[0].id);
		hero.planeLv = 4;
		Data.AddCurrency(Currency.Gold, 8000);
		Do("seed 1", "tap Btn_you", "frames 40", "tap Btn_left", "frames 60", "tap zhu", "frames 30", "tap Btn_mianfei", "frames 60");
		Assert.Equal(5, hero.planeLv);
		for (int i = 0; i < 6; i++)
		{
			// The top level's row has no price to look up: it refreshes without an exception.
			string heroes = Do("tap Btn_guanbi", "frames 30", "tap zhu", "frames 30");
			Assert.DoesNotContain("纸飞机\n  [Btn_mianfei]", heroes);
			Assert.DoesNotContain("Exception", heroes);
		}
	}
}
