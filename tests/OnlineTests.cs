/*
 * Drives the game through its test host and checks the parts that touch servers, saves and
 * plugins. These parts are sign-in, online parameters, paid orders, restore, version and account
 * requests, photo upload and heartbeat, plus remote-key focus and the statistics reports. Each
 * test starts the host with ToHome, sends taps, keys and frame counts through Do and Press, and
 * checks the printed output or the game's singletons. Until keeps running single frames, with
 * short sleeps, because the servers answer on their own threads. Restart ends the host run and
 * starts a new one on the same save, so state written before it must come back after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Servers;
using Transplantation;
using UnityEngine;
using Xunit;
using static TestGame;

[Collection("Engine")]
public class OnlineTests
{
	/// <summary>
	/// Read through GetInstance at each use rather than held in a field.
	/// </summary>
	static UserDataManager Data { get { return UserDataManager.GetInstance(); } }

	// Runs frames until done; the stand-in servers answer on their own threads, in real time.
	static string Until(Func<string, bool> done)
	{
		// Output piles up across frames, so done sees everything printed since the call and not
		// only the latest frame.
		StringBuilder printed = new StringBuilder();
		// At most 2000 frames, with about 10 s of sleeping in all, before the test fails.
		for (int i = 0; i < 2000; i++)
		{
			printed.Append(Do("frames 1"));
			if (done(printed.ToString())) return printed.ToString();
			Thread.Sleep(5);
		}
		throw new Xunit.Sdk.XunitException("never happened; printed:\n" + printed);
	}

	// Starts the game as the host does and runs it to the home screen, its online parameters and its sign-in.
	static string ToHome()
	{
		TestGame.Start();
		return AtHome();
	}

	static string AtHome()
	{
		// The three texts may print in different frames; they are all searched in the piled-up
		// output, and then 10 more frames run.
		return Until(p => p.Contains("interface: Home") && p.Contains("广告总开关") && p.Contains("SDK Login")) + Do("frames 10");
	}

	// The host's input ends (the game quits), and a new host run starts on the same save.
	static string Restart()
	{
		TestGame.Restart();
		return AtHome();
	}

	static string Shown(string printed, string name)
	{
		// The name goes into the pattern unescaped, so it must hold no regex metacharacters.
		MatchCollection all = Regex.Matches(printed, "\n  " + name + ": ([^\n]*)");
		Assert.True(all.Count > 0, name + " not shown");
		// The last match is returned, so a value printed more than once gives its newest state.
		return all[all.Count - 1].Groups[1].Value;
	}

	[Fact]
	public void SecondStartOnTheSaveBeginsWhereTheFirstSaved()
	{
		ToHome();
		// Past the tutorial, as a save that went through it holds.
		Data.GetTeach().teachType = (int)TeachId.Finish;
		Data.SoleSaveTeach();
		TeachManager.GetInstance().Init();
		// What a purchase grants (1000 gold, 50 diamonds, the hero 2002), saved as the shop saves it.
		AwardManager.GetInstance().Award(new List<int> { 4, 8, 16 });
		Data.SaveShoping();
		// Buys one upgrade for the first entry; the 970 gold checked after the restart is what is
		// left of the granted 1000 after this purchase.
		Do("tap Btn_qianghua", "frames 20", "tap Btn_buidl 1", "frames 20", "tap Btn_guanbi", "frames 30");
		// Setting 0 is music: in the key test, setting 1 is the one that changes sound.
		Do("tap Btn_shezhi", "frames 15", "tap Btn_Setting 0", "tap Btn_guanbi", "frames 15");
		// The task name shown now is kept to compare with the one shown after the restart.
		string task = Shown(Do("tap Btn_Task", "frames 15"), "Text_taskName");
		Do("tap Btn_Close", "frames 15");

		Restart();
		string upgrade = Do("tap Btn_qianghua", "frames 20");
		Assert.Contains("Text_shuliang: 970\n", upgrade);
		Assert.Contains("Text_shuliang: 50\n", upgrade);
		// The upgrade bought above raised entry 1 of the default home from its start to level 2.
		Assert.Equal(2, Data.GetHomeEntryLevel(Data.GetHome(Data.DefHomeId), 1));
		Assert.False(Data.GetPlayer(2002).isLock);
		Do("tap Btn_guanbi", "frames 30");
		// The check mark printed right after the music title shows the changed setting came back
		// from the save.
		Assert.Contains("[Btn_Setting]\n  title: 音乐\n  [Btn_Setting] duihao", Do("tap Btn_shezhi", "frames 15", "tap Btn_guanbi", "frames 15"));
		Assert.Equal(task, Shown(Do("tap Btn_Task", "frames 15"), "Text_taskName"));
	}

	[Fact]
	public void SaveManagerLoadsTheSavedGameDataAndNothingWithoutASave()
	{
		TestGame.Reset();
		// With the save cleared by Reset there is no file, and the load gives null.
		Assert.Null(DalmebexGameSaveManager.GetInstance().LoadGameData());
		GameData data = new GameData();
		data.heroUiValueInfo.setGongJi(42f);
		XmlSaver saver = new XmlSaver();
		// Written under the file name that LoadGameData reads, in the XML form that XmlSaver
		// produces.
		saver.CreateXML(Application.persistentDataPath + "/teldanex_zzx_cjxyx.dat", saver.SerializeObject(data, typeof(GameData)));
		Assert.Equal(42f, DalmebexGameSaveManager.GetInstance().LoadGameData().heroUiValueInfo.getGongJi());
	}

	[Fact]
	public void RemoteKeysMoveTheFocusAndPressTheFocusedButtonOnTheHomeAndInAPopup()
	{
		// Focus starts on the start button; five Up presses walk it to the settings button.
		Assert.Contains("打开焦点:HomeUI|Btn_kaishi", ToHome());
		Press("UpArrow");
		Press("UpArrow");
		Press("UpArrow");
		Press("UpArrow");
		Assert.Contains("打开焦点:HomeUI|Btn_shezhi", Press("UpArrow"));
		// The popup needs a few frames to open and take the focus.
		string popup = Press("Return") + Do("frames 10");
		Assert.Contains("popup GameSettingUI", popup);
		Assert.Contains("打开焦点:GameSettingUI|Btn_Setting&0", popup);
		Assert.Contains("打开焦点:GameSettingUI|Btn_Setting&1", Press("DownArrow"));
		// Return toggles setting 1 only, so sound turns off while music stays on.
		Press("Return");
		Assert.Equal(0, Data.GetGameSetting(SettingType.sound));
		Assert.Equal(1, Data.GetGameSetting(SettingType.music));
		Press("Escape");
		Assert.DoesNotContain("popup GameSettingUI", Do("frames 20"));
		// Closing the popup gives the keys back to the home at its old focus, so Down from
		// settings lands on the shop button.
		Assert.Contains("打开焦点:HomeUI|Btn_gouwu", Press("DownArrow"));
	}

	[Fact]
	public void APopupWithAFocusGraphKeepsTheKeysFromTheWindowUnderIt()
	{
		ToHome();
		// Three Up presses from the start button reach the daily-task button.
		Press("UpArrow");
		Press("UpArrow");
		Press("UpArrow");
		string popup = Press("Return") + Do("frames 10");
		Assert.Contains("popup MeiRiRenWu", popup);
		Assert.Contains("打开焦点:MeiRiRenWu|Btn_Close", popup);
		// Down would move the home's focus, Right would browse to the locked home and open its popup.
		string keys = Press("DownArrow") + Press("RightArrow") + Do("frames 40");
		Assert.DoesNotContain("焦点:HomeUI", keys);
		Assert.DoesNotContain("popup Lock_building", keys);
		// Return presses the popup's focused close button.
		Press("Return");
		Assert.DoesNotContain("popup MeiRiRenWu", Do("frames 20"));
		// One Up reaching the shop button shows the home's focus stayed on the task button through
		// the keys above.
		Assert.Contains("打开焦点:HomeUI|Btn_gouwu", Press("UpArrow"));
	}

	[Fact]
	public void ScreenEventsAndTheMtaExampleReachTheStatisticsStandIns()
	{
		ToHome();
		Assert.Contains("log: Umeng.Event(menu_operation, {id=5, name=Btn_shezhi})", Do("tap Btn_shezhi"));
		new GameObject("MtaU3DTest").AddComponent<MtaU3DTest>();
		string mta = Do("frames 1");
		// The example reports a crash, logs what 3 / 0 gives, and goes on to its page and event reports.
		Assert.Contains("log: MtaService.ReportCrash(ReportCrash, ReportCrash stacks)", mta);
		// Only the start of the log line is checked, since its text depends on what the division
		// gives.
		Assert.Contains("log: MtaService.printLog(DEBUG, mta, ", mta);
		Assert.Contains("log: MtaService.TrackBeginPage(page1)", mta);
	}

	[Fact]
	public void StartSignsInOnceAndReadsTheOnlineParametersThatTheScreensUse()
	{
		// Set before the game starts, so the home's parameter read sees 37; the finally clears it
		// for the other tests.
		ParameterServer.Set("ROLE_GIFT_CHANCE", "37");
		try
		{
			string first = ToHome();
			// The first start on a fresh save registers, and the uid is taken from that message.
			string uid = Regex.Match(first, @"SDK Login 1\|注册成功!\|uid:(\d+)").Groups[1].Value;
			Assert.NotEqual("", uid);
			Assert.Equal(uid, JALSAVIO.GetUserInf().uid);
			Assert.Equal(37, PlayerGiftManager.GetInstance().showGiftChance);
			// On the second start the same uid signs in instead of registering again.
			Assert.Contains("SDK Login 1|登录成功|uid:" + uid, Restart());
		}
		finally { ParameterServer.Set("ROLE_GIFT_CHANCE", ""); }
	}

	[Fact]
	public void OrderThatTheServerReportsPaidIsGrantedOnceAtTheNextStart()
	{
		ToHome();
		// A fresh order id, so paid orders from earlier runs cannot match it.
		string order = "OL" + Guid.NewGuid().ToString("N");
		JALSAVIOPayManager.Instance.AndroidSaveOrderData(new BXPayData { payName = PayManager.PAY_ID_1, order = order });
		// The second order is stored but never marked paid, so it must stay pending.
		JALSAVIOPayManager.Instance.AndroidSaveOrderData(new BXPayData { payName = PayManager.PAY_ID_2, order = "unpaid" + order });
		BillingServer.SetPaid(order);
		long diamonds = Data.GetCurrency(Currency.Diamond);

		// The grant comes after the billing server answers, so frames run until the diamonds rise
		// by the 50 that PAY_ID_1 gives.
		string granted = Restart() + Until(p => Data.GetCurrency(Currency.Diamond) == diamonds + 50);
		Assert.Contains("成功补发您上次购买的商品", granted);
		// The paid order is gone after the first grant, so a further start grants nothing.
		Assert.DoesNotContain("成功补发", Restart() + Do("frames 60"));
		Assert.Equal(diamonds + 50, Data.GetCurrency(Currency.Diamond));
		// Searched with quotes around it, because the unpaid order's id contains this id as a
		// substring.
		Assert.DoesNotContain("\"" + order + "\"", PlayerPrefs.GetString(JALSAVIOPayManager.PAY_DATA));
		Assert.Contains("unpaid" + order, PlayerPrefs.GetString(JALSAVIOPayManager.PAY_DATA));
	}

	[Fact]
	public void RestorePurchaseAnswersWhatTheChannelRestoresAndFreesThePayManager()
	{
		ToHome();
		int type = -1;
		List<string> restored = null;
		JALSAVIO.RestorePurchase((t, list, desc) => { type = t; restored = list; });
		// The channel answers as Android does; billing being unpaid, nothing was bought.
		JALSAVIOTools.PostNotification(BXNotifyConfig.NOTIF_DATA_ID_RESTORE_PURCHASE, new BXNotifyDataBean
			{ id = BXNotifyConfig.NOTIF_DATA_ID_RESTORE_PURCHASE, type = 1, param = new Dictionary<string, string> { { "productIds", "[]" } } });
		Assert.Equal(1, type);
		Assert.Empty(restored);
		// Handling the answer returns the pay manager to its normal state.
		Assert.Equal(JALSAVIOState.normal, JALSAVIOPayManager.Instance.State);
	}

	[Fact]
	public void VersionCheckNeedsTheChannelConfigAndAccountsSignInOnlyWithTheirPassword()
	{
		ToHome();
		List<string> answers = new List<string>();
		JALSAVIOVersionManager.Instance.GetNewVersion((code, desc, inf) => answers.Add(code + (inf != null ? inf.version : desc)));
		// Kept so the finally can put it back for the other tests.
		ChannelConfig config = BXChannelManager.Config;
		// Without a channel config the request fails with code 0.
		Until(p => answers.Count == 1);
		// The channel config as the SDK's config file gives it.
		BXChannelManager.Config = new ChannelConfig { gameId = "30001", channel = "tv" };
		try
		{
			JALSAVIOVersionManager.Instance.GetNewVersion((code, desc, inf) => answers.Add(code + (inf != null ? inf.version : desc)));
			Until(p => answers.Count == 2);
		}
		finally { BXChannelManager.Config = config; }
		// The first answer is code 0 with the failure text; the second is code 1 with the server's
		// version.
		Assert.Equal(new[] { "0获取失败! 错误码: false", "1" + VersionServer.Version }, answers);

		// A random name, so no account from an earlier run already holds it.
		string name = "player" + Guid.NewGuid().ToString("N").Substring(0, 8);
		List<string> users = new List<string>();
		OnJALSAVIOAccountDelegate add = (t, desc, user) => users.Add(t + (user != null ? user.uid : desc));
		JALSAVIOAccountManager.Instance.Register(add, name, "pw1", "pw1");
		Until(p => users.Count == 1);
		JALSAVIOAccountManager.Instance.Login(add, name, "pw2");
		Until(p => users.Count == 2);
		JALSAVIOAccountManager.Instance.Login(add, name, "pw1");
		Until(p => users.Count == 3);
		// A successful register answers code 1 and a numeric uid.
		Assert.Matches(@"^1\d+$", users[0]);
		Assert.StartsWith("0登录失败!用户名或密码错误", users[1]);
		// Signing in with the right password gives the uid that registering gave.
		Assert.Equal(users[0], users[2]);
		// The signed-in account is kept on the device without its password.
		Assert.Contains(name, PlayerPrefs.GetString("quatatorAccountCacheKey"));
		Assert.DoesNotContain("pw1", PlayerPrefs.GetString("quatatorAccountCacheKey"));
	}

	[Fact]
	public void PhotoFromThePluginIsSavedAndItsUploadGetsATokenFromTheServer()
	{
		ToHome();
		List<string> answers = new List<string>();
		OnJALSAVIODelegate add = (t, desc) => answers.Add(t + desc);
		BXPhonePhotoManager.Instance.SavePhonePhoto(add, 200, 100, "head.png");
		// Asked again while the first request waits for the plugin.
		BXPhonePhotoManager.Instance.SavePhonePhoto(add, 200, 100, "head.png");
		// The photo plugin saves the photo and answers as Android does.
		string file = Path.Combine(Application.persistentDataPath, "head.png");
		JALSAVIOTools.PostNotification(BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_OSS_PHOTO, new BXNotifyDataBean
			{ id = BXNotifyConfig.NOTIFY_DATA_ID_PLUGIN_OSS_PHOTO, type = 1, param = new Dictionary<string, string> { { "desc", file } } });
		// The second request is answered at once with code 66; the notification then answers code
		// 1 with the saved path.
		Assert.Equal(new[] { "66正在保存", "1" + file }, answers);
		// The upload itself is the OSS plugin's, which the game does not hold: it asks the server for a token first.
		BXAliyunManager.Instance.UploadingFromLocal(add, JALSAVIO.GetUserInf().uid, file, "photo");
		// After the token the upload reaches the absent OSS plugin, which prints that message.
		Until(p => p.Contains("not install plugin"));
	}

	[Fact]
	public void HeartbeatIsAnsweredOverTheGameHttpClientAndTheSocket()
	{
		ToHome();
		// Now in Unix milliseconds, the unit that serverTime is compared in.
		long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
		// Cleared so that a non-zero value can only come from this heartbeat's answer.
		HandlePB101.serverTime = 0;
		GameHttpClient.GetInstance().Init(HttpServer.BaseUrl + "/game");
		GameHttpClient.GetInstance().Send(new GameProto.HeartMessage());
		Until(p => HandlePB101.serverTime != 0);
		// The server's time must fall within a minute after the test's own clock.
		Assert.InRange(HandlePB101.serverTime, now, now + 60000);
		// Cleared again so the socket's answer is not mistaken for the HTTP one.
		HandlePB101.serverTime = 0;
		GameSocketClient.GetInstance().ConnectToServer(GameServer.Ip, GameServer.Start(), new GameMessageParse());
		Until(p => HandlePB101.serverTime != 0);
		Assert.InRange(HandlePB101.serverTime, now, now + 60000);
	}

	[Fact]
	public void ExampleScriptsRunBesideARunWithoutErrors()
	{
		ToHome();
		Do("tap Btn_kaishi", "frames 20");
		List<string> errors = new List<string>();
		// Only errors, asserts and exceptions are collected; plain logs and warnings are allowed.
		Application.LogCallback onLog = (text, stack, type) => { if (type != LogType.Log && type != LogType.Warning) errors.Add(text + "\n" + stack); };
		Application.logMessageReceived += onLog;
		try
		{
			GameObject root = new GameObject("Examples");
			GameObject effect = new GameObject("Effect");
			effect.transform.SetParent(root.transform, false);
			effect.AddComponent<ParticleSystem>();
			effect.AddComponent<Animation>();
			effect.AddComponent<Animator>();
			MeshRenderer mesh = effect.AddComponent<MeshRenderer>();
			root.AddComponent<BoxCollider>();
			// Half faded: 50 beyond the distance where run objects start to show.
			root.transform.position = new Vector3(0, 0, PlayerManager.GetInstance().GetGamePlayerPosZ() + Global.GetConstants().rangeRunObj + 50);
			foreach (Type t in new[] { typeof(MB_BatchPrepareObjectsForDynamicBatchingDescription), typeof(MB_ExampleSkinnedMeshDescription),
				typeof(MB_PrepareObjectsForDynamicBatchingDescription), typeof(ParticleAndAnimation), typeof(PlayerDistanceMeshAlpha),
				typeof(BoxColSubline), typeof(AnimationEvent), typeof(CyberCloudPayResult), typeof(ExportLevelId), typeof(GameEventManager), typeof(TerrainElementV2) })
				root.AddComponent(t);
			GameObject mover = new GameObject("Mover");
			// Axis 1 moves the object on y; the check below expects 5 · sin(Time.time).
			mover.AddComponent<MB_ExampleMover>().axis = 1;
			GameObject sky = new GameObject("Sky");
			sky.AddComponent<SkyBackMoveTarget>()._target = root.transform;
			Do("frames 30");
			Assert.Empty(errors);
			// ParticleAndAnimation on the root started its child's particle system.
			Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
			// The fade is drawn over this renderer alone; the material that others share stays opaque.
			MaterialPropertyBlock block = new MaterialPropertyBlock();
			mesh.GetPropertyBlock(block);
			Assert.InRange(block.GetColor("_Color").a, 0.01f, 0.99f);
			// The shared material stays opaque at alpha 1.
			Assert.Equal(1f, mesh.sharedMaterial.GetColor("_Color").a);
			Assert.Equal(5f * Mathf.Sin(Time.time), mover.transform.position.y, 3);
			// The sky follows its target, which sits 50 beyond the show distance, so it lands
			// about 250 ahead of the player.
			Assert.InRange(sky.transform.position.z - PlayerManager.GetInstance().GetGamePlayerPosZ(), 245f, 256f);
		}
		finally { Application.logMessageReceived -= onLog; }
	}
}
