/*
 * A buy button that writes a cost's currency icon and "balance/cost" text into its nested child.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_goumai_3 : GButton
	{
		public const string URL = "ui://2ubyok8or77k5p";

		public Controller c_button;
		public UI_Btn_HS_TB_TZ_xiao m_Btn_HS;
		public static UI_Btn_goumai_3 CreateInstance()
		{
			return (UI_Btn_goumai_3)UIPackage.CreateObject("global","Btn_goumai_3");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = this.GetControllerAt(0);
			m_Btn_HS = (UI_Btn_HS_TB_TZ_xiao)this.GetChildAt(0);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}


		public void SetConsume(int consumeId)
		{
			ConsumeInfoPO consumeinfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consumeId);
			int cureencyId = consumeinfo.value1;
			CurrencyInfoPO cureency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(cureencyId);
			m_Btn_HS.m_Com.m_icon.icon =FairyGUI.UIPackage.GetItemURL(cureency.btnIconName[0],cureency.btnIconName[1]);
			int consumeValue = consumeinfo.value2 ;
			string str = string.Empty;
			// The consume entry's currency id is read as a Currency to get the balance.
			long currency = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency((Currency)cureencyId);
			// Only a balance below the cost gets the red tag: 30 against 50 shows
			// "[color=#FF0000]30[/color]/50", while 50 against 50 shows "50/50".
			if (currency < consumeValue)
			{
				str += "[color=#FF0000]"+currency +"[/color]";
			}
			else 
			{
				str += currency ;
			}

			str +="/"+consumeValue ;
			m_Btn_HS.m_Com.m_title.text =str;




		}

	}



}
