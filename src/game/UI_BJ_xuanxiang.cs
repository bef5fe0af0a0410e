/*
 * Typed wrapper for the "BJ_xuanxiang" component of the "game" package, caching a text field and
 * an image once construction is done.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_BJ_xuanxiang : GComponent
	{
		public const string URL = "ui://8y1sjbkpxzq939";

		public GTextField m_title;
		public GImage m_duihao;

		public static UI_BJ_xuanxiang CreateInstance()
		{
			return (UI_BJ_xuanxiang)UIPackage.CreateObject("game", "BJ_xuanxiang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is not kept in a field; the cached children start at index 1.
			m_title = (GTextField)GetChildAt(1);
			m_duihao = (GImage)GetChildAt(2);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
