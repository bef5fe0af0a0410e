/*
 * Wraps the IPhoneXMask component, binding its first child as a UI_IPhoneXBlackBar and its first
 * transition as t_XIN.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_IPhoneXMask : GComponent
	{
		public const string URL = "ui://8y1sjbkplolba6";

		public UI_IPhoneXBlackBar m_XMask;
		public Transition t_XIN;

		public static UI_IPhoneXMask CreateInstance()
		{
			return (UI_IPhoneXMask)UIPackage.CreateObject("game", "IPhoneXMask");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The cast requires the child at index 0 to be built as UI_IPhoneXBlackBar, so that
			// class must also be registered for its item.
			m_XMask = (UI_IPhoneXBlackBar)GetChildAt(0);
			t_XIN = GetTransitionAt(0);
		}

		public override void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			base.Dispose();
		}
	}
}
