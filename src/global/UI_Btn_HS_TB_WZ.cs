/*
 * A revive button that shows a consume entry's currency icon and its cost times a multiplier, and
 * keeps a copy of the scaled cost for later use.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_HS_TB_WZ : GButton
	{
		public const string URL = "ui://2ubyok8ohm043u";

		public Controller c_button;
		public UI_Btn_HS_TB_TZ_1 m_Btn_HS_TZ_1;
		/// <summary>
		/// A single instance that each InitReviveGame overwrites, so it always holds the latest
		/// scaled cost.
		/// </summary>
		public ConsumeInfoPO myReviveConsumeInf =new ConsumeInfoPO();

		public static UI_Btn_HS_TB_WZ CreateInstance()
		{
			return (UI_Btn_HS_TB_WZ)UIPackage.CreateObject("global","Btn_HS_TB_WZ");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = this.GetControllerAt(0);
			m_Btn_HS_TZ_1 = (UI_Btn_HS_TB_TZ_1)this.GetChildAt(0);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

		public void InitReviveGame(int consumeId,int multiple)
		{
			ConsumeInfoPO consumeinfo =  SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consumeId);

			// The cost scales with multiple: value2 20 with multiple 3 gives 60, which is both
			// shown and stored.
			int value2 =consumeinfo.value2 * multiple;
			m_Btn_HS_TZ_1.m_Com.m_title.text =string.Empty +value2;

			CurrencyInfoPO cureency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(consumeinfo.value1);
			m_Btn_HS_TZ_1.m_Com.m_icon.icon = UIPackage.GetItemURL(cureency.btnIconName[0],cureency.btnIconName[1]);

			// The copy carries id -1 instead of consumeId, with type and currency taken from the
			// table entry.
			myReviveConsumeInf.id = -1;
			myReviveConsumeInf.type = consumeinfo.type;
			myReviveConsumeInf.value1 = consumeinfo.value1;
			myReviveConsumeInf.value2 = value2;

		}

	}



}
