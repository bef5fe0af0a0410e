/*
 * UI tests. They check that every generated view class of the global and game packages is created
 * and bound, how FUIEventManager registers buttons and forces clicks, and how remote-control keys
 * move and act on focus in the home, egg, pause and revive flows. All but the first test start at
 * the home interface through TestSteps.ToHome and drive the game through the host's commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using FairyGUI;
using UnityEngine;
using Xunit;
using static TestGame;

[Collection("Engine")]
public class UITests
{
	public UITests() { TestGame.Reset(); }

	[Fact]
	public void EveryItemOfBothPackagesIsCreatedAsItsClassWithEveryFieldBound()
	{
		FairyGUIBinders.bindAll();
		UIPackage.AddPackage("UI/global");
		UIPackage.AddPackage("UI/game");
		List<Type> views = typeof(FairyGUIBinders).Assembly.GetTypes()
			.Where(t => (t.Namespace == "game" || t.Namespace == "global") && t.GetField("URL") != null).ToList();
		// Requiring more than 100 views keeps a near-empty selection from passing the loop below
		// without testing anything.
		Assert.True(views.Count > 100, views.Count + " views");

		List<string> faults = new List<string>();
		foreach (Type view in views)
		{
			object obj;
			// Reflection wraps a thrown exception in TargetInvocationException, so the inner
			// message is recorded, and the loop goes on to list every fault.
			try { obj = view.GetMethod("CreateInstance").Invoke(null, null); }
			catch (TargetInvocationException e) { faults.Add(view + ": " + e.InnerException.Message); continue; }
			if (obj == null || obj.GetType() != view) { faults.Add(view + ": made " + obj); continue; }
			foreach (FieldInfo field in view.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (field.Name.Length > 2 && "mct".IndexOf(field.Name[0]) >= 0 && field.Name[1] == '_' && field.GetValue(obj) == null)
					faults.Add(view + "." + field.Name + " unbound");
		}
		Assert.Empty(faults);
	}
}

[Collection("Engine")]
public class FUIEventManagerTests
{
	public FUIEventManagerTests() { TestGame.Reset(); TestSteps.ToHome(); }

	static FUIWindowBase Popup(FUIWindowId id)
	{
		return FUIPopupManager.Instance.GetWindowById<FUIWindowBase>(id);
	}

	[Fact]
	public void ClickRunsTheConfiguredEventOnlyForAButtonOfARegisteredWindow()
	{
		FUIEventManager events = FUIEventManager.Instance;
		GButton settings = TestSteps.Button(FUIWindowId.HomeUI, "Btn_shezhi");
		// Calling onClick directly runs the configured click event; the settings popup appearing
		// shows that it ran.
		settings.onClick.Call();
		Assert.NotNull(Popup(FUIWindowId.GameSettingUI));

		// After release the button no longer counts as registered. A new button given a custom
		// event belongs to no registered window, so it is not registered either.
		events.ReleseBtn(settings);
		Assert.False(events.IsBtnRegistWindow(settings));
		GButton stray = new GButton();
		events.AddCustomEvent(stray, callBack => { });
		Assert.False(events.IsBtnRegistWindow(stray));
	}

	[Fact]
	public void ForcedClickSearchesTheTopPopupThenTheCurrentInterfaceByNameAndIndex()
	{
		FUIEventManager events = FUIEventManager.Instance;
		GComponent home = FUIManager.Instance.GetWindowById<FUIWindowBase>(FUIWindowId.HomeUI).GetFuiWindow();
		List<string> hits = new List<string>();
		// The added Btn_shezhi comes after HomeUI's own button of that name, so it is index 1.
		GButton second = new GButton { name = "Btn_shezhi" }, close = new GButton { name = "Btn_guanbi" };
		home.AddChild(second);
		home.AddChild(close);
		events.AddCustomEvent(second, callBack => hits.Add(callBack.name + "&1"));
		// Found first if the interface were searched before the popup; HomeUI has no event for it.
		events.AddCustomEvent(close, callBack => { });

		// The suffix &1 picks the second button of that name, whose custom event runs. No third
		// button exists, so &2 does nothing and the popup stays closed.
		events.ForceEvent("Btn_shezhi&1");
		events.ForceEvent("Btn_shezhi&2");
		Assert.Equal(new[] { "Btn_shezhi&1" }, hits);
		Assert.Null(Popup(FUIWindowId.GameSettingUI));

		// With no index the first match, HomeUI's own button, opens the settings popup.
		events.ForceEvent("Btn_shezhi");
		FUIWindowBase popup = Popup(FUIWindowId.GameSettingUI);
		Assert.NotNull(popup);
		// Only popups with focus are searched; the config gives every window focus 0.
		popup.WindowPO.focus = 1;
		// Once the popup has focus it is searched before the interface, so its Btn_guanbi is
		// clicked and it closes within the 30 frames.
		events.ForceEvent("Btn_guanbi");
		TestGame.Frames(30, 1f / 30);
		Assert.Null(Popup(FUIWindowId.GameSettingUI));
	}
}

[Collection("Engine")]
public class RemoteTests
{
	public RemoteTests() { TestGame.Reset(); TestSteps.ToHome(); }

	[Fact]
	public void TheFocusPassesOverAndReturnPressesNoButtonThatATapCannotReach()
	{
		// The tutorial hides the hero (zhu) above start: up passes over it.
		Do("frames 10");
		// The log line shows the focus on Btn_goumaijuese of HomeUI after a single up press.
		Assert.Contains("打开焦点:HomeUI|Btn_goumaijuese", Press("UpArrow"));
		// The egg machine's free opening, by taps: the machine counts down then and its button no longer shows, while
		// the focus stays on it: Return presses nothing.
		Do("tap Btn_baoxianxiang", "frames 30", "tap Btn_lijidakai1", "frames 40");
		Do("tap Btn_continue", "tap Btn_continue", "tap Btn_continue", "frames 30");
		string pressed = Press("Return");
		// The logged interception on EggUI's Btn_lijidakai1 shows Return pressed nothing, and no
		// exception was printed.
		Assert.Contains("焦点事件拦截:EggUI|Btn_lijidakai1", pressed);
		Assert.DoesNotContain("Exception", pressed);
	}

	[Fact]
	public void BackOnThePausePopupResumesTheRun()
	{
		// Marking the tutorial finished lets Btn_kaishi start a run directly.
		UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
		TeachManager.GetInstance().Init();
		Do("tap Btn_kaishi", "frames 40", "tap Btn_zanting", "frames 30");
		// The pause popup stops time; Escape closes it and time runs at 1 again.
		Assert.Equal(0f, Time.timeScale);
		Press("Escape");
		Assert.DoesNotContain("popup GamePauseUI", Do("frames 60"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReturnInTheEggOpeningsFirstSecondCreditsNoPrizeTwice()
	{
		// The free machine's opening: its mask covers it until the first prize has shown.
		Assert.Contains("popup EggUI_Open", Do("tap Btn_baoxianxiang", "frames 30", "tap Btn_lijidakai1", "frames 35"));
		string shown = Press("Return") + Do("frames 60");
		for (int i = 0; i < 3; i++) shown += Press("Return") + Do("frames 20");
		// Each prize the opening credits prints a log line. Three lines, all different, mean no
		// prize was credited twice.
		string[] prizes = Regex.Matches(shown, "log: type:\\d+,num:.*").Cast<Match>().Select(m => m.Value).ToArray();
		Assert.Equal(3, prizes.Distinct().Count());
		Assert.Equal(3, prizes.Length);
		Assert.Null(FUIPopupManager.Instance.GetWindowById<FUIWindowBase>(FUIWindowId.EggUI_Open));
	}

	[Fact]
	public void TheEggMachinesDropIgnoresBackAndReturn()
	{
		Do("tap Btn_baoxianxiang", "frames 30", "tap Btn_lijidakai1", "frames 5");
		string shown = Press("Escape") + Press("Return");
		// Keys pressed during the drop do not trigger the free opening; after 60 frames the
		// opening popup shows over EggUI.
		Assert.DoesNotContain("OPEN_EGG_FREE", shown);
		Assert.Contains("interface: EggUI\npopup EggUI_Open", Do("frames 60"));
	}

	[Fact]
	public void BackOnTheValuePackOverTheReviveOfferLetsTheCountdownRunOut()
	{
		UserDataManager.GetInstance().GetTeach().teachType = (int)TeachId.Finish;
		TeachManager.GetInstance().Init();
		// A fixed seed makes the run play out the same way on every test run.
		UnityEngine.Random.InitState(5);
		Do("tap Btn_kaishi");
		// This waits up to 1,500 frames for the revive popup.
		for (int i = 0; i < 300 && FUIPopupManager.Instance.GetWindowById<FUIWindowBase>(FUIWindowId.HelpMeUI) == null; i++) Do("frames 5");
		Do("frames 15");
		// A new save lacks the diamonds: Return on revive opens the value pack, and the offer's countdown waits.
		Assert.Contains("popup juesekubao", Press("Return"));
		Do("frames 15");
		Press("Escape");
		// After the value pack is closed the revive countdown runs out, and the run ends on the
		// Result interface.
		Assert.Contains("interface: Result", Do("frames 450"));
	}
}
