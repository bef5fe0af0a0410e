/*
 * Shows one task condition with its icon and either a tick when done or a count text whose format
 * depends on the task type.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
	public class UI_BJ_icon : GComponent
	{
		public const string URL = "ui://2ubyok8oxzq93h";

		public GImage m_tubiaokuang;
		public GLoader m_icon;
		public GTextField m_Text_Count;
		public UI_BJ_duihao m_tick;
		public static UI_BJ_icon CreateInstance()
		{
			return (UI_BJ_icon)UIPackage.CreateObject("global","BJ_icon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_tubiaokuang = (GImage)this.GetChildAt(0);
			m_icon = (GLoader)this.GetChildAt(1);
			m_Text_Count = (GTextField)this.GetChildAt(2);
			m_tick = (UI_BJ_duihao)this.GetChildAt(3);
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
		}

		private void OnCreate()
		{
		}

		public void SetData(ConditionInfoPO po,int plan,int maxPlan)
		{
			m_icon.icon = UIPackage.GetItemURL("global",po.iconName);
			// isPlayActon is false, so the first fill shows the tick without its animation.
			UpdateValue(po,plan,maxPlan,false);
		}

		public void UpdateValue(ConditionInfoPO po,int plan,int maxPlan,bool isPlayActon = false)
		{
			// Done once plan reaches or passes maxPlan; only one of the tick and the count text is
			// visible at a time.
			m_tick.visible = plan >= maxPlan;
			m_Text_Count.visible = !m_tick.visible;
			if (m_tick.visible && isPlayActon)
			{
				m_tick.t_action.Play();
			}
			UpdateCount(po,plan,maxPlan);
		}

		public void UpdateCount(ConditionInfoPO po,int plan,int maxPlan)
		{
			if (m_Text_Count.visible)
			{
				TaskType type = (TaskType)po.type;
				// traveled and lockAction tasks show only the target maxPlan with a unit
				// character; other types show progress such as "3/5".
				if (type == TaskType.traveled)
				{
					m_Text_Count.text = string.Empty + maxPlan + "米";
				}
				else if (type == TaskType.lockAction)
				{
					m_Text_Count.text = string.Empty + maxPlan + "秒";
				}
				else
				{
					m_Text_Count.text = string.Empty + plan + "/" + maxPlan;
				}
			}
		}

	}



}
