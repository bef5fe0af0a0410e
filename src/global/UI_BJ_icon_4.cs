/*
 * Shows a currency award as an icon and "+amount", bound the same way as UI_BJ_icon_2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_BJ_icon_4 : GComponent
	{
		public const string URL = "ui://2ubyok8otwvi62";

		public GLoader m_icon;
		public GTextField m_Text_shu;
		public static UI_BJ_icon_4 CreateInstance()
		{
			return (UI_BJ_icon_4)UIPackage.CreateObject("global","BJ_icon_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is skipped; the icon and amount are children 1 and 2.
			m_icon = (GLoader)this.GetChildAt(1);
			m_Text_shu = (GTextField)this.GetChildAt(2);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


		public void SetAward(int awardId)
		{
			AwardInfoPO awardInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
			// value1 gives the currency used for the icon, and value2 gives the shown number, so
			// 20 becomes "+20".
			int cureencyId = awardInfo.value1;
			CurrencyInfoPO cureency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(cureencyId);
			m_icon.icon = UIPackage.GetItemURL(cureency.btnIconName[0],cureency.btnIconName[1]);
			m_Text_shu.text = "+" + awardInfo.value2;
		}
	}



}
