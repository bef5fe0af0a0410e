using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	/// <summary>
	/// A small price button that shows a consume entry's currency icon and amount and remembers
	/// which entry it shows; it also exposes three transitions.
	/// </summary>
	public class UI_Btn_HS_TB_WZ_xiao : GButton
	{
		private int _consumeId;

		public const string URL = "ui://2ubyok8obvqq44";

		public Controller c_button;
		public UI_Btn_HS_TB_TZ_xiao m_Btn_HS;
		public Transition t_teach_shake;
		public Transition t_zhankai;
		public Transition t_xiaoshi;
		public static UI_Btn_HS_TB_WZ_xiao CreateInstance()
		{
			return (UI_Btn_HS_TB_WZ_xiao)UIPackage.CreateObject("global","Btn_HS_TB_WZ_xiao");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = this.GetControllerAt(0);
			m_Btn_HS = (UI_Btn_HS_TB_TZ_xiao)this.GetChildAt(0);
			// Transitions 0 and 1 are not bound; the three fields take indices 2 to 4.
			t_teach_shake = this.GetTransitionAt(2);
			t_zhankai = this.GetTransitionAt(3);
			t_xiaoshi = this.GetTransitionAt(4);
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}

		/// <summary>
		/// The id last passed to ShowConsume, or 0 before any call.
		/// </summary>
		public int ConsumeId
		{
			get { return this._consumeId; }
		}

		public void ShowConsume(int consumeId)
		{
			this._consumeId = consumeId;
			// The consume entry comes from ConsumeManager, while the currency data still comes
			// from PropertyManager.
			ConsumeInfoPO consumeinfo = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(consumeId);
			int cureencyId = consumeinfo.value1;
			CurrencyInfoPO cureency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(cureencyId);
			m_Btn_HS.m_Com.m_icon.icon = UIPackage.GetItemURL(cureency.btnIconName[0],cureency.btnIconName[1]);
			m_Btn_HS.m_Com.m_title.text = string.Empty + consumeinfo.value2;
		}
	}



}
