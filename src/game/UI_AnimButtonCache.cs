/*
 * Typed wrapper for the "AnimButtonCache" button of the "game" FairyGUI package. CreateInstance
 * builds it through UIPackage, and ConstructFromXML then caches its controller, seven children and
 * ten transitions in fields, which stay null until that call has run. The transitions are named
 * for moves between the own, select, buy and lock states.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_AnimButtonCache : GButton
	{
		public const string URL = "ui://8y1sjbkp8mzpa0";

		public Controller c_button;
		public GImage m_anniu;
		public GImage m_bg;
		public GImage m_gray;
		public GTextField m_out;
		public global.UI_anniu_WZ_TB_EGG m_Com;
		public GTextField m_select;
		public GTextField m_lock;
		public Transition t_OwnToSelect;
		public Transition t_OwnToBuy;
		public Transition t_SelectToOwn;
		public Transition t_SelectToBuy;
		public Transition t_BuyToOwn;
		public Transition t_BuyToSelect;
		public Transition t_OwnToLock;
		public Transition t_SelectToLock;
		public Transition t_LockToOwn;
		public Transition t_LockToSelect;

		public static UI_AnimButtonCache CreateInstance()
		{
			// The cast throws InvalidCastException unless the package item is created as this
			// class.
			return (UI_AnimButtonCache)UIPackage.CreateObject("game", "AnimButtonCache");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields are read by position, so each index must match the element order in the
			// package item. Reordering elements there breaks a cast or binds a field to the wrong
			// element.
			c_button = GetControllerAt(0);
			m_anniu = (GImage)GetChildAt(0);
			m_bg = (GImage)GetChildAt(1);
			m_gray = (GImage)GetChildAt(2);
			m_out = (GTextField)GetChildAt(3);
			m_Com = (global.UI_anniu_WZ_TB_EGG)GetChildAt(4);
			m_select = (GTextField)GetChildAt(5);
			m_lock = (GTextField)GetChildAt(6);
			t_OwnToSelect = GetTransitionAt(0);
			t_OwnToBuy = GetTransitionAt(1);
			t_SelectToOwn = GetTransitionAt(2);
			t_SelectToBuy = GetTransitionAt(3);
			t_BuyToOwn = GetTransitionAt(4);
			t_BuyToSelect = GetTransitionAt(5);
			t_OwnToLock = GetTransitionAt(6);
			t_SelectToLock = GetTransitionAt(7);
			t_LockToOwn = GetTransitionAt(8);
			t_LockToSelect = GetTransitionAt(9);
		}
		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
