/*
 * A build button that can show a pooled selection effect inside m_effect. ShowSelect attaches it,
 * HideSelect removes it, and Dispose removes it too.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_Btn_build : GButton
	{

		private EffectBase eBase;
		private GoWrapper wrapper;

		public bool isUpgradeItem= false;

		public bool isAdFree = false;

		public int consumeId;

		public const string URL = "ui://2ubyok8ohmbl69";

		public Controller c_button;
		public GGraph m_effect;
		public GLoader m_Img_build;
		public static UI_Btn_build CreateInstance()
		{
			return (UI_Btn_build)UIPackage.CreateObject("global","Btn_build");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			c_button = this.GetControllerAt(0);
			m_effect = (GGraph)this.GetChildAt(0);
			m_Img_build = (GLoader)this.GetChildAt(1);
			this.OnCreate();
		}

		override public void Dispose()
		{
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			this.OnDispose();
			base.Dispose();
		}

		private void OnDispose()
		{
			this.HideSelect();
		}

		private void OnCreate()
		{


		}

		public void ShowSelect()
		{
			// Clearing first keeps at most one effect attached, even when ShowSelect is called
			// repeatedly.
			this.HideSelect();
			this.eBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.ui_build);
			// With AutoRelease off, the pooled effect stays alive until HideSelect destroys it.
			this.eBase.AutoRelease = false;
			this.eBase.ReStart();

			this.wrapper = new GoWrapper(this.eBase.gameObject);
			this.m_effect.SetNativeObject(this.wrapper);

		}

		/// <summary>
		/// Does nothing when no effect is attached, so Dispose can call it at any time.
		/// </summary>
		public void HideSelect()
		{
			if (this.eBase != null)
			{
				this.eBase.DestoryThis();
				this.eBase = null;
			}

			if (this.wrapper != null)
			{
				this.wrapper.wrapTarget = null;
				this.wrapper = null;
			}
		}
	}



}
