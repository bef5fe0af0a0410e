/*
 * Shows a currency icon and amount, with an optional buy button. SetUserTopBarCurrency shows the
 * player's balance, while SetCurrency shows a count passed in. UpdateUserCurrency animates from
 * the last shown value to the current balance. Either Set method must run first so _type is set.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_BJ_daojushuliang : GComponent
	{
		private Currency _type;
		/// <summary>
		/// The last value written by the Set methods or UpdateUserCurrency; the next tween starts
		/// from it.
		/// </summary>
		private long lastCurrencyCount;

		public const string URL = "ui://2ubyok8ow1o831";

		public GImage m_ditu;
		public GLoader m_icon;
		public GTextField m_Text_shuliang;
		public UI_Btn_goumai m_Btn_goumai;
		public static UI_BJ_daojushuliang CreateInstance()
		{
			return (UI_BJ_daojushuliang)UIPackage.CreateObject("global","BJ_daojushuliang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_ditu = (GImage)this.GetChildAt(0);
			m_icon = (GLoader)this.GetChildAt(1);
			m_Text_shuliang = (GTextField)this.GetChildAt(2);
			m_Btn_goumai = (UI_Btn_goumai)this.GetChildAt(3);
   			this.OnCreate();
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			this.OnDispose();
			base.Dispose();
		}

		private void OnDispose()
		{
		}

		private void OnCreate()
		{
		}

		public void SetUserTopBarCurrency(Currency type, bool isShowBuyIcon = false)
		{
			this._type = type;

			int currencyId = (int)type;
			CurrencyInfoPO curencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(currencyId);
			this.lastCurrencyCount = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(type);
			this.m_Text_shuliang.text = BXStringUtil.ForamtMoneyInt(this.lastCurrencyCount);
			this.m_icon.icon = FairyGUI.UIPackage.GetItemURL(curencyInfoPO.btnIconName[0],curencyInfoPO.btnIconName[1]);

			this.m_Btn_goumai.visible = isShowBuyIcon;

		}



		public void UpdateUserCurrency()
		{
			
			float t = 0.5f;

			long targetCount = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency(this._type);
			long curCurrency = this.lastCurrencyCount;
			// Counts the text up from the last value to the balance over 0.5 s with InQuad easing,
			// so 100 to 250 starts slowly. The getter always returns the captured start value.
			DG.Tweening.DOTween.To( () =>  curCurrency,
				(r) =>{ this.m_Text_shuliang.text = BXStringUtil.ForamtMoneyInt(r); },
				targetCount, t).SetEase(DG.Tweening.Ease.InQuad);

			// Updated at once, not when the tween ends, so a call made mid-tween starts from this
			// target and not from the number on screen.
			this.lastCurrencyCount = targetCount;

		}


		public void SetCurrency(Currency type, bool isShowBtn = false, int count = 0)
		{
			this._type = type;
			int currencyId = (int)type;
			CurrencyInfoPO curencyInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(currencyId);

			this.lastCurrencyCount = count;
			this.m_Text_shuliang.text = BXStringUtil.ForamtMoneyInt(this.lastCurrencyCount);
			this.m_icon.icon = FairyGUI.UIPackage.GetItemURL(curencyInfoPO.btnIconName[0],curencyInfoPO.btnIconName[1]);
			this.m_Btn_goumai.visible = isShowBtn;

		}


		public void UpdateCurrency(long targetCount, float time = 0f)
		{
			// Writes the text straight away, without a tween, and leaves lastCurrencyCount
			// unchanged.
			this.m_Text_shuliang.text = BXStringUtil.ForamtMoneyInt(targetCount);
		}

	}



}
