/*
 * Shows a floating "+N" notice when currency is picked up. Init fills the icon and count, places
 * the notice and plays t_Normal. PlayIn then marks it shown, plays t_In and attaches a pooled
 * particle effect. The owner polls IsShow and IsOver, drives Update, and frees the effect through
 * ReleaseEffect or Dispose.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_AddCurrencyPropEvent : GComponent
	{
		private EffectBase eBase;
		private GoWrapper wrapper;
		private bool isShow;
		private bool isOver;
		private float timeCount;
		private AddCurrencyPropEventData data;

		public AddCurrencyPropEventData Data{ get {return this.data;}}

		public const string URL = "ui://2ubyok8oh7yx4h";

		public GGraph m_graph_particle;
		public UI_AddCurrencyPropEventChild m_com;
		public Transition t_In;
		public Transition t_Normal;
		public static UI_AddCurrencyPropEvent CreateInstance()
		{
			return (UI_AddCurrencyPropEvent)UIPackage.CreateObject("global","AddCurrencyPropEvent");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_graph_particle = (GGraph)this.GetChildAt(0);
			m_com = (UI_AddCurrencyPropEventChild)this.GetChildAt(1);
			t_In = this.GetTransitionAt(0);
			t_Normal = this.GetTransitionAt(1);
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
			if (this.wrapper != null)
			{
				// The wrapper lets go of the effect object before DestoryThis returns the effect.
				this.wrapper.wrapTarget = null;
			}
			if (this.eBase != null)
			{
				this.eBase.DestoryThis();
				this.eBase = null;
			}
		}

		public void ReleaseEffect()
		{
			this.OnDispose();
		}

		private void OnCreate()
		{
		}

		public void Init(AddCurrencyPropEventData data)
		{
			this.data = data;

			// The 2.75 s lifetime is counted from this reset.
			this.timeCount = 0.0f;

			float contenScaleFactor = GRoot.contentScaleFactor;
			// Centres horizontally and sets the top at 146/1334 of the root height; a 750x1334
			// root with a 300-wide component gives (225, 146), and a 667-high root gives y 73.
			float x = ( GRoot.inst.width - this.width) /2.0f;
			float y = 146.0f/1334.0f*GRoot.inst.height;
			this.xy = new UnityEngine.Vector2(x,y);

			this.isShow = false;
			this.isOver = false;

			this.t_Normal.Play();

			int currencyId = (int)data.currency;
			CurrencyInfoPO po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(currencyId);

			this.m_com.m_load_iconl.icon = UIPackage.GetItemURL(po.btnIconName[0],po.btnIconName[1]);
			this.m_com.m_text_number.text = "+" + data.addCount;
		}

		public bool IsShow()
		{
			return this.isShow;
		}

		public bool IsOver()
		{
			return this.isOver;
		}

		public void PlayIn()
		{
			this.isShow = true;
			this.t_In.Play();

			this.eBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(EffectId.UI_chidaoju);
			// With AutoRelease off, the pooled effect stays alive until OnDispose destroys it.
			this.eBase.AutoRelease = false;
			this.eBase.ReStart();

			this.wrapper = new GoWrapper(this.eBase.gameObject);
			this.m_graph_particle.SetNativeObject(this.wrapper);


		}

		/// <summary>
		/// This is not a Unity callback: the owner must call it once per frame, because it adds
		/// Time.deltaTime, and IsOver turns true once the total passes 2.75 s.
		/// </summary>
		public  void Update()
		{
			this.timeCount +=UnityEngine.Time.deltaTime;

			if(this.timeCount > 2.75f)
			{
				this.isOver = true;
			}
		}
	}
}
