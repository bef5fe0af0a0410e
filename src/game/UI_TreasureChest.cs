/**This is an automatically generated class by FairyGUI. Please do not modify it.**/


namespace game
{
	/// <summary>
	/// Generated from FairyGUI
	/// </summary>	
	public class UI_TreasureChest : FairyGUI.GComponent
	{
		/// <summary>
		/// Package address of this component; any lookup or binding of the component by URL depends
		/// on it, so it must stay in step with the editor export.
		/// </summary>
		public const string URL = "ui://8y1sjbkprylx3j";

		/// <summary>
		/// Each m_ field below is null until ConstructFromXML fills it, and still points at its
		/// child after Dispose, so callers should not use these fields on an instance that has not
		/// been constructed or has been disposed.
		/// </summary>
		public global::global.UI_dingbu m_ding;
		public FairyGUI.GGraph m_teach_keep;
		public FairyGUI.GImage m_tanchuang_lv;
		public FairyGUI.GImage m_tangchuang_lan;
		public global::global.UI_Btn_HS_DAN_2 m_Btn_normal_free;
		public global::global.UI_Btn_HS_DAN_2 m_Btn_liidakai;
		public UI_Btn_xiaohao m_Btn_normal_buy;
		public UI_Baoxianxiang_icon m_Com_dabaoxiang;
		public UI_Btn_buyJinGui m_Btn_BuyJingui;
		public FairyGUI.GGraph m_G_BoxOpen;
		public FairyGUI.GImage m_tubiaokuang1;
		public FairyGUI.GImage m_tubiaokuang2;
		public FairyGUI.GImage m_tubiaokuang3;
		public FairyGUI.GTextField m_Text_normalTime;
		public FairyGUI.GGroup m_shijian_normal;
		public FairyGUI.GList m_List_xiaobaoxiang;
		public FairyGUI.GGroup m_normalBox;
		public global::global.UI_Btn_HS_DAN_2 m_Btn_liidakai1;
		public UI_Baoxianxiang_icon m_Com_mianfei;
		public FairyGUI.GTextField m_Text_freeTime;
		public FairyGUI.GGroup m_shijian_free;
		public global::global.UI_BJ_guang m_guang2;
		public global::global.UI_Btn_HS_TB_WZ_xiao m_Btn_xiaohaodakai;
		public UI_Baoxianxiang_icon m_Com_mianfei1;
		
		/// <summary>
		/// Transitions are taken by position, 0 to 2 in the order they were defined in the editor,
		/// not by name; reordering them in the editor changes which animation each field plays.
		/// </summary>
		public FairyGUI.Transition t_Teach_Instant_Open;
		public FairyGUI.Transition t_Teach_lijidakai_shake;
		public FairyGUI.Transition t_Teach_normal_free_shake;
		
		public UI_TreasureChest()
		{

		}
	
		/// <summary>
		/// Builds the TreasureChest component of the game package. The cast works only when this
		/// class is registered as that component's extension; otherwise a plain GComponent comes
		/// back and the cast throws InvalidCastException.
		/// </summary>
		public static UI_TreasureChest CreateInstance()
		{
			return (UI_TreasureChest)FairyGUI.UIPackage.CreateObject("game","TreasureChest");
		}
	
		/// <summary>
		/// By the time this runs the children and transitions already exist, so GetChildAt reads
		/// them by display-list position. Positions 0, 5, 15, 20, 21, 23, 25 and 28 to 30 hold
		/// children with no field. Adding, removing or moving a child in the editor shifts these
		/// indexes, and a child of a different type makes its cast throw.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_ding = (global::global.UI_dingbu)GetChildAt(1);
			m_teach_keep = (FairyGUI.GGraph)GetChildAt(2);
			m_tanchuang_lv = (FairyGUI.GImage)GetChildAt(3);
			m_tangchuang_lan = (FairyGUI.GImage)GetChildAt(4);
			m_Btn_normal_free = (global::global.UI_Btn_HS_DAN_2)GetChildAt(6);
			m_Btn_liidakai = (global::global.UI_Btn_HS_DAN_2)GetChildAt(7);
			m_Btn_normal_buy = (UI_Btn_xiaohao)GetChildAt(8);
			m_Com_dabaoxiang = (UI_Baoxianxiang_icon)GetChildAt(9);
			m_Btn_BuyJingui = (UI_Btn_buyJinGui)GetChildAt(10);
			m_G_BoxOpen = (FairyGUI.GGraph)GetChildAt(11);
			m_tubiaokuang1 = (FairyGUI.GImage)GetChildAt(12);
			m_tubiaokuang2 = (FairyGUI.GImage)GetChildAt(13);
			m_tubiaokuang3 = (FairyGUI.GImage)GetChildAt(14);
			m_Text_normalTime = (FairyGUI.GTextField)GetChildAt(16);
			m_shijian_normal = (FairyGUI.GGroup)GetChildAt(17);
			m_List_xiaobaoxiang = (FairyGUI.GList)GetChildAt(18);
			m_normalBox = (FairyGUI.GGroup)GetChildAt(19);
			m_Btn_liidakai1 = (global::global.UI_Btn_HS_DAN_2)GetChildAt(22);
			m_Com_mianfei = (UI_Baoxianxiang_icon)GetChildAt(24);
			m_Text_freeTime = (FairyGUI.GTextField)GetChildAt(26);
			m_shijian_free = (FairyGUI.GGroup)GetChildAt(27);
			m_guang2 = (global::global.UI_BJ_guang)GetChildAt(31);
			m_Btn_xiaohaodakai = (global::global.UI_Btn_HS_TB_WZ_xiao)GetChildAt(32);
			m_Com_mianfei1 = (UI_Baoxianxiang_icon)GetChildAt(33);
			t_Teach_Instant_Open = GetTransitionAt(0);
			t_Teach_lijidakai_shake = GetTransitionAt(1);
			t_Teach_normal_free_shake = GetTransitionAt(2);
		}
	
	    /// <summary>
	    /// Unregisters this instance from the default notification center before the base teardown,
	    /// so posted notifications are not delivered to a disposed component.
	    /// </summary>
	    public override void Dispose()
	    {
			NotificationCenter.DefaultCenter().RemoveObserver(this);
			
            base.Dispose();
        }
	}
}
