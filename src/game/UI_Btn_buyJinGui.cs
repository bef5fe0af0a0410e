/*
 * Typed wrapper for the "Btn_buyJinGui" button, caching its controller, an image and a nested
 * UI_anniu_BUY_JG_WZ_TB once ConstructFromXML has run.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_Btn_buyJinGui : GButton
	{
		public const string URL = "ui://8y1sjbkp95y66c";

		public Controller c_button;
		public GImage m_Btn_anniu;
		public UI_anniu_BUY_JG_WZ_TB m_xiaohao;

		public static UI_Btn_buyJinGui CreateInstance()
		{
			return (UI_Btn_buyJinGui)UIPackage.CreateObject("game", "Btn_buyJinGui");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = GetControllerAt(0);
			m_Btn_anniu = (GImage)GetChildAt(0);
			// Child 1 must be created as UI_anniu_BUY_JG_WZ_TB, or this cast throws
			// InvalidCastException.
			m_xiaohao = (UI_anniu_BUY_JG_WZ_TB)GetChildAt(1);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
