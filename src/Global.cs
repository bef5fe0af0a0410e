using System;
using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using UnityEngine;

/// <summary>
/// Game-wide helpers: interface changes, the text popup, screen shape, quality and fog, the upgrade
/// and chest hints, and the statistics events.
/// </summary>
public class Global
{
	private const int TEXT_POPUP_ORDER = 10000;
	private const float FOG_ANI_TIME = 1f;
	/// <summary>
	/// Prop types 1 to 4: double gold, helmet, magnet and plane, as PropValueInfoPO ids.
	/// </summary>
	private const int PROP_TYPE_COUNT = 4;
	private static Tweener _fogTween;
	/// <summary>
	/// The message boxes shown, the top one last; a box leaves once it is gone.
	/// </summary>
	private static List<@global.UI_GlobalTextPopupMessage> _textPopups = new List<@global.UI_GlobalTextPopupMessage>();

	public static Action<SwipeDirection> gamePushSwipe;

	public static ConstantsInfoPO GetConstants()
	{
		return PropertyManager.GetInstance().GetPrototypeValue<ConstantsInfoPO>(1);
	}

	/// <summary>
	/// Hides the current interface and shows the new one, which is pushed on the back stack.
	/// </summary>
	public static void ChangeInterface(FUIInterfaceId id)
	{
		FUIInterfaceId cur = FUIManager.Instance.GetCurInterface();
		if (FUIManager.Instance.IsShowInterface(cur))
		{
			FUIManager.Instance.HideInterface(cur);
		}
		FUIManager.Instance.ShowInterface(id);
	}

	/// <summary>
	/// Shows a message box over everything. Either button closes it, and callback runs after the
	/// box is gone.
	/// </summary>
	public static void TextPopupBox(string text, Action callback = null)
	{
		@global.UI_GlobalTextPopupMessage box = @global.UI_GlobalTextPopupMessage.CreateInstance();
		box.MakeFullScreen();
		box.sortingOrder = TEXT_POPUP_ORDER;
		GRoot.inst.AddChild(box);
		box.m_shezhi.m_Text.text = text;
		bool closed = false;
		EventCallback0 close = () =>
		{
			if (closed) return;
			closed = true;
			box.t_OUT.Play(() =>
			{
				_textPopups.Remove(box);
				box.Dispose();
				if (callback != null) callback();
			});
		};
		box.m_shezhi.m_Btn_close.onClick.Add(close);
		box.m_shezhi.m_Btn_enter.onClick.Add(close);
		box.t_IN.Play();
		_textPopups.Add(box);
	}

	/// <summary>
	/// While a message box shows, the remote's keys go to it and to no window: once its IN has
	/// played, Return or Escape (A or B) closes the top one as its buttons do.
	/// </summary>
	public static bool UpdateTextPopupBox()
	{
		if (_textPopups.Count == 0)
		{
			return false;
		}
		@global.UI_GlobalTextPopupMessage top = _textPopups[_textPopups.Count - 1];
		if (!top.t_IN.playing && (BXJoystick.GetButtonDown(BXJoyConst.KEY_A) || BXJoystick.GetButtonDown(BXJoyConst.KEY_ENTER)
			|| Input.GetKeyDown(KeyCode.Escape) || BXJoystick.GetButtonDown(BXJoyConst.KEY_B)))
		{
			top.m_shezhi.m_Btn_enter.onClick.Call();
		}
		return true;
	}

	/// <summary>
	/// True while a message box shows.
	/// </summary>
	public static bool IsTextPopupBox()
	{
		return _textPopups.Count > 0;
	}

	/// <summary>
	/// Notched screen: the long side is at least 2.1 times the short one.
	/// </summary>
	public static bool isLiuHai()
	{
		return ScreenRatio() >= 2.1f;
	}

	/// <summary>
	/// Full-screen display without a notch, from 1.9 up to 2.1.
	/// </summary>
	public static bool isQuanMian()
	{
		float ratio = ScreenRatio();
		return ratio >= 1.9f && ratio < 2.1f;
	}

	private static float ScreenRatio()
	{
		return (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
	}

	public static void SetProgress(float value)
	{
		FUIWindow_LoadingVO.SetProgress(value);
	}

	/// <summary>
	/// Reads the quality setting, sets the draw distance from it and the fog of homeId at once.
	/// </summary>
	public static void SetGameQuality(int homeId)
	{
		Constant.isHigthQuality = UserDataManager.GetInstance().GetGameSetting(SettingType.quality, 0) != 0;
		Constant.hideTerrainObjectDistance = Constant.isHigthQuality ? Constant.HIGH_QUALITY_HIDE_DISTANCE : Constant.LOW_QUALITY_HIDE_DISTANCE;
		SetHomeFog(homeId, 0);
	}

	public static void ChangeHomeFogAni(int homeId)
	{
		SetHomeFog(homeId, FOG_ANI_TIME);
	}

	/// <summary>
	/// The home's fog colour is RGB in 0..255; its distance list for the quality holds start and
	/// end, and without it the quality's default distances are used.
	/// </summary>
	private static void SetHomeFog(int homeId, float time)
	{
		HomeInfoPO inf = PropertyManager.GetInstance().GetPrototypeValue<HomeInfoPO>(homeId);
		if (inf == null)
		{
			return;
		}
		bool high = Constant.isHigthQuality;
		List<float> distance = high ? inf.fogHighDistance : inf.fogLowDistance;
		float toStart = distance.Count > 1 ? distance[0] : (high ? Constant.HIGH_QUALITY_FOG_START : Constant.LOW_QUALITY_FOG_START);
		float toEnd = distance.Count > 1 ? distance[1] : (high ? Constant.HIGH_QUALITY_FOG_END : Constant.LOW_QUALITY_FOG_END);
		Color fromColor = RenderSettings.fogColor;
		Color toColor = inf.fogColor.Count > 2 ? new Color(inf.fogColor[0] / 255f, inf.fogColor[1] / 255f, inf.fogColor[2] / 255f) : fromColor;
		float fromStart = RenderSettings.fogStartDistance;
		float fromEnd = RenderSettings.fogEndDistance;
		DOSetter<float> apply = t =>
		{
			RenderSettings.fogColor = Color.Lerp(fromColor, toColor, t);
			RenderSettings.fogStartDistance = Mathf.Lerp(fromStart, toStart, t);
			RenderSettings.fogEndDistance = Mathf.Lerp(fromEnd, toEnd, t);
		};
		RenderSettings.fog = true;
		if (_fogTween != null)
		{
			_fogTween.Kill();
			_fogTween = null;
		}
		if (time <= 0)
		{
			apply(1f);
			return;
		}
		_fogTween = DOTween.To(() => 0f, apply, 1f, time);
	}

	/// <summary>
	/// Types 1, 2 and 3 are double gold, helmet and magnet; any other is the plane.
	/// </summary>
	public static int GetPlayerPropLevel(SPlayer player, int type)
	{
		switch (type)
		{
			case 1: return player.doubleGoldLv;
			case 2: return player.helmetLv;
			case 3: return player.magnetLv;
			default: return player.planeLv;
		}
	}

	public static int GetPlayerPropLevelMax(PlayerInfoPO inf, int type)
	{
		switch (type)
		{
			case 1: return inf.maxDoubleLevel;
			case 2: return inf.maxHelmetLevel;
			case 3: return inf.maxMagnetLevel;
			default: return inf.maxPlaneLevel;
		}
	}

	/// <summary>
	/// True when the selected hero is unlocked and can pay for the next level of any prop.
	/// </summary>
	public static bool IsCurPlayerUpgrade()
	{
		int heroId = UserDataManager.GetInstance().GetUser().selectHeroId;
		SPlayer player = UserDataManager.GetInstance().GetPlayer(heroId);
		PlayerInfoPO inf = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);
		if (player.isLock)
		{
			return false;
		}
		for (int type = 1; type <= PROP_TYPE_COUNT; type++)
		{
			int level = GetPlayerPropLevel(player, type);
			if (level >= GetPlayerPropLevelMax(inf, type))
			{
				continue;
			}
			PropValueInfoPO prop = PropertyManager.GetInstance().GetPrototypeValue<PropValueInfoPO>(type);
			if (ConsumeManager.GetInstance().Consume(prop.consumeIds[level], false, false))
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsCurPlayerUpgradeMax()
	{
		int heroId = UserDataManager.GetInstance().GetUser().selectHeroId;
		SPlayer player = UserDataManager.GetInstance().GetPlayer(heroId);
		PlayerInfoPO inf = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(heroId);
		for (int type = 1; type <= PROP_TYPE_COUNT; type++)
		{
			if (GetPlayerPropLevel(player, type) < GetPlayerPropLevelMax(inf, type))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when the default home is unlocked and can pay for the next level of any building.
	/// </summary>
	public static bool IsHomeUpgradeHint()
	{
		int homeId = UserDataManager.GetInstance().DefHomeId;
		SHome home = UserDataManager.GetInstance().GetHome(homeId);
		if (home.isLock)
		{
			return false;
		}
		int count = HomeUpgradeManager.GetInstance().GetEntryCount(homeId);
		for (int typeId = 1; typeId <= count; typeId++)
		{
			List<HomeUpgradeInfoPO> entry = HomeUpgradeManager.GetInstance().GetEntry(homeId, typeId);
			int level = UserDataManager.GetInstance().GetHomeEntryLevel(home, typeId);
			if (level < entry.Count && ConsumeManager.GetInstance().Consume(entry[level].buyConsumeId, false, false))
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsHomeUpgradeMax()
	{
		int homeId = UserDataManager.GetInstance().DefHomeId;
		SHome home = UserDataManager.GetInstance().GetHome(homeId);
		int count = HomeUpgradeManager.GetInstance().GetEntryCount(homeId);
		for (int typeId = 1; typeId <= count; typeId++)
		{
			List<HomeUpgradeInfoPO> entry = HomeUpgradeManager.GetInstance().GetEntry(homeId, typeId);
			if (UserDataManager.GetInstance().GetHomeEntryLevel(home, typeId) < entry.Count)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when the free machine's cooldown is over, or when an egg waits and the normal box can
	/// be started or opened.
	/// </summary>
	public static bool IsTreasureChestHint()
	{
		SBox box = UserDataManager.GetInstance().GetBox();
		if (box == null)
		{
			return false;
		}
		long now = BXDateUtil.CurrentUnixMs();
		if (box.freeboxStamp <= now)
		{
			return true;
		}
		return UserDataManager.GetInstance().GetEggList().Count > 0 && (box.normalboxstatus == 1 || box.normalboxStamp <= now);
	}

	/// <summary>
	/// Parents child to parent with an identity local transform.
	/// </summary>
	public static void AddParentInitial(Transform child, Transform parent)
	{
		BXMonoUtil.SetChildIdentityDontChangeLayer(parent.gameObject, child.gameObject);
	}

	public static @global.UI_UIShowParticle CreateParticleFromUI(EffectId id, Vector3 pos)
	{
		@global.UI_UIShowParticle particle = @global.UI_UIShowParticle.CreateInstance();
		particle.Spawn(id);
		particle.xy = new Vector2(pos.x, pos.y);
		return particle;
	}

	/// <summary>
	/// Opens the shop on the currency that the consume row asks for.
	/// </summary>
	public static void ConsumeErrorPoupup(int consumeId)
	{
		ConsumeInfoPO consume = ConsumeManager.GetInstance().GetConsume(consumeId);
		FUIWindow_juesekubaoVO window = FUIPopupManager.GetInstance().ShowPopup(FUIWindowId.juesekubao) as FUIWindow_juesekubaoVO;
		window.targetCurrencyType = consume.value1;
	}

	/// <summary>
	/// Runs after every configured custom button event and records it as a menu operation.
	/// </summary>
	public static void CallCustomEvent(UIBtnEventPO po)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic.Add("id", string.Empty + po.id);
		dic.Add("name", po.evenName);
		BXStatisticsManage.Instance.MenuOperation(dic);
	}

	#region 统计
	public static void StatisticsGoldNum(int num) { BXStatisticsManage.Instance.Event("GOLD_NUM", string.Empty + num); }
	public static void StatisticsDiffWhenOver(int homeId, int difficulty) { BXStatisticsManage.Instance.Event("DIFF_WHEN_OVER", homeId + "_" + difficulty); }
	public static void StatisticsOpenEggCoin() { BXStatisticsManage.Instance.Event("OPEN_EGG_COIN"); }
	public static void StatisticsOpenEggTotal() { BXStatisticsManage.Instance.Event("OPEN_EGG_TOTAL"); }
	public static void StatisticsOpenEggMo() { BXStatisticsManage.Instance.Event("OPEN_EGG_MO"); }
	public static void StatisticsOpenEggFree() { BXStatisticsManage.Instance.Event("OPEN_EGG_FREE"); }
	public static void StatisticsOpenEggFreeTotal() { BXStatisticsManage.Instance.Event("OPEN_EGG_FREE_TOTAL"); }
	public static void StatisticsCaoNFH() { BXStatisticsManage.Instance.Event("CAO_N_FH"); }
	public static void StatisticsInlevel(int homeId) { BXStatisticsManage.Instance.Event("IN_LEVEL", string.Empty + homeId); }
	public static void StatisticsUseHero(int heroId) { BXStatisticsManage.Instance.Event("USE_HERO", string.Empty + heroId); }
	public static void StatisticsInChina() { BXStatisticsManage.Instance.Event("IN_CHINA"); }
	public static void StatisticsInSea() { BXStatisticsManage.Instance.Event("IN_SEA"); }
	public static void StatisticsUnlockH2(int heroId) { BXStatisticsManage.Instance.Event("UNLOCK_H2", string.Empty + heroId); }
	public static void StatisticsByZuanshi() { BXStatisticsManage.Instance.Event("BY_ZUANSHI"); }
	public static void StatisticsByPifu(int heroId) { BXStatisticsManage.Instance.Event("BY_PIFU", string.Empty + heroId); }
	public static void StatisticsDeathInDD1() { BXStatisticsManage.Instance.Event("DEATH_IN_DD1"); }
	public static void StatisticsDeathInDD2() { BXStatisticsManage.Instance.Event("DEATH_IN_DD2"); }
	public static void StatisticsBuildLv(int level) { BXStatisticsManage.Instance.Event("BUILD_LV", string.Empty + level); }
	#endregion
}
