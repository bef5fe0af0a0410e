using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

/// <summary>Steps that tests take through the game's own code, in the save folder that TestGame.Reset set.</summary>
public static class TestSteps
{
	/// <summary>Loads the config tables as LoaderManager does: PropertyManager.LoadProtoData run by the frame loop.</summary>
	public static void LoadConfig()
	{
		PropertyManager config = SingletonManagerBase<PropertyManager>.GetInstance();
		config.StartCoroutine(config.LoadProtoData());
		TestGame.Frames(15, 0.02f);
	}

	/// <summary>The config's last hero, locked on a first start when the config has more than one.</summary>
	public static int LastHeroId()
	{
		return SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<PlayerInfoPO>().Keys.Cast<int>().Max();
	}

	/// <summary>Starts the game as the host does and runs it to the home interface.</summary>
	public static void ToHome()
	{
		Program.Start(Application.persistentDataPath);
		for (int i = 0; i < 300 && (FUIManager.Instance == null || FUIManager.Instance.GetCurInterface() != FUIInterfaceId.Home); i++)
			EngineLoop.Step(1f / 30);
		Assert.Equal(FUIInterfaceId.Home, FUIManager.Instance.GetCurInterface());
	}

	/// <summary>A save that has bought and chosen the home, saved; its next start opens on it.</summary>
	public static void ChooseHome(int home)
	{
		UserDataManager.GetInstance().GetHome(home).isLock = false;
		UserDataManager.GetInstance().GetUser().selectHomeId = home;
		UserDataManager.GetInstance().Save(false);
	}

	/// <summary>The window's first shown button of that name, searched depth first.</summary>
	public static GButton Button(FUIWindowId window, string name)
	{
		return Button(FUIManager.Instance.GetWindowById<FUIWindowBase>(window).GetFuiWindow(), name);
	}

	static GButton Button(GComponent parent, string name)
	{
		foreach (GObject child in parent.GetChildren())
		{
			if (!child.visible) continue;
			if (child is GButton && child.name == name) return (GButton)child;
			GComponent com = child as GComponent;
			GButton found = com == null ? null : Button(com, name);
			if (found != null) return found;
		}
		return null;
	}
}
