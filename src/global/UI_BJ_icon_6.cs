/*
 * Shows a currency award as an icon plus its name and amount; the gift window fills six of these.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_BJ_icon_6 : GComponent
	{
		public const string URL = "ui://2ubyok8ojf6i7o";

		public GLoader m_Img_icon;
		public GTextField m_Text_jiage;
		public static UI_BJ_icon_6 CreateInstance()
		{
			return (UI_BJ_icon_6)UIPackage.CreateObject("global","BJ_icon_6");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Img_icon = (GLoader)this.GetChildAt(0);
			m_Text_jiage = (GTextField)this.GetChildAt(1);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


		public void SetAward(int awardId)
		{
			AwardInfoPO awardInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
			int cureencyId = awardInfo.value1;
			CurrencyInfoPO cureency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(cureencyId);
			m_Img_icon.icon = UIPackage.GetItemURL( cureency.btnIconName[0],cureency.btnIconName[1]);
			// For value2 50, the text reads the currency name, then " x 50".
			m_Text_jiage.text = cureency.name + " x " + awardInfo.value2;

		}
	}



}
