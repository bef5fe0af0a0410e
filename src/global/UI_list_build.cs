/*
 * Binds package item list_build, with an image at child 0, then UI_Bulid_qianghua, UI_Btn_build
 * and UI_Btn_HS_DAN_xiao children at 1 to 3, plus its first transition. Dispose unregisters from
 * NotificationCenter.
 */
namespace @global
{
    using FairyGUI;

    public class UI_list_build : GComponent
    {
		public const string URL = "ui://2ubyok8ohmbl6a";

		public GImage m_BJ_duihao;
		public UI_Bulid_qianghua m_Com_build;
		public UI_Btn_build m_Btn_buidl;
		public UI_Btn_HS_DAN_xiao m_Btn_mianfei;
		public Transition t_huxi;

		public UI_list_build()
		{
		}

		public static UI_list_build CreateInstance()
		{
			return (UI_list_build)UIPackage.CreateObject("global", "list_build");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_BJ_duihao = (GImage)GetChildAt(0);
			m_Com_build = (UI_Bulid_qianghua)GetChildAt(1);
			// Each cast expects the class bound to that child, and a plain GComponent in that
			// position would make it throw.
			m_Btn_buidl = (UI_Btn_build)GetChildAt(2);
			m_Btn_mianfei = (UI_Btn_HS_DAN_xiao)GetChildAt(3);
			t_huxi = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
