/*
 * Maps each item URL of the global package to a view class, so that UIPackage.CreateObject, and
 * the building of any component that contains such an item, makes an instance of that class rather
 * than FairyGUI's own class for its kind. BindAll keeps no state of its own and only fills the
 * factory's shared table, so calling it twice sets the same pairs again. Views such as UI_defen
 * depend on it: their CreateInstance and ConstructFromXML cast the created objects to these
 * classes, and those casts throw InvalidCastException when the binding has not run.
 */
using FairyGUI;

namespace global
{
    /// <summary>
    /// Registers every view class of the "global" package with the object factory, before any
    /// CreateObject call for that package.
    /// </summary>
    public class globalBinder
    {
        /// <summary>
        /// Each call is independent of the others; an item whose URL is not listed is still
        /// created, but only as the FairyGUI base type, so any cast to its generated class fails.
        /// </summary>
        public static void BindAll()
        {
            // Each URL must match the item's URL in the loaded package exactly; a mismatch means
            // the class is never used for that item.
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oh7yx4h", typeof(global.UI_AddCurrencyPropEvent));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oh7yx4i", typeof(global.UI_AddCurrencyPropEventChild));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o831", typeof(global.UI_BJ_daojushuliang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93f", typeof(global.UI_BJ_di_tanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93l", typeof(global.UI_BJ_duihao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeq7o49", typeof(global.UI_BJ_guang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93h", typeof(global.UI_BJ_icon));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8or77k5r", typeof(global.UI_BJ_icon_2));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8onzgu5x", typeof(global.UI_BJ_icon_3));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8otwvi62", typeof(global.UI_BJ_icon_4));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeegr6n", typeof(global.UI_BJ_icon_5));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ojf6i7o", typeof(global.UI_BJ_icon_6));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93g", typeof(global.UI_BJ_list));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8onz438y", typeof(global.UI_BJ_shurukuang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8otwy436", typeof(global.UI_BJ_tanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ojtsa4e", typeof(global.UI_Btn_DAN_xiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93o", typeof(global.UI_Btn_HS_DAN));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8orxg24p", typeof(global.UI_Btn_HS_DAN_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oqc0b4v", typeof(global.UI_Btn_HS_DAN_2));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ogbjn8s", typeof(global.UI_Btn_HS_DAN_3));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ogbjn8u", typeof(global.UI_Btn_HS_DAN_4));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oa48598", typeof(global.UI_Btn_HS_DAN_5));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ot41780", typeof(global.UI_Btn_HS_DAN_xiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohm0440", typeof(global.UI_Btn_HS_TB_H));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oenuq3t", typeof(global.UI_Btn_HS_TB_TZ_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohm043y", typeof(global.UI_Btn_HS_TB_TZ_H));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ot4177z", typeof(global.UI_Btn_HS_TB_TZ_egg));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8onzgu5z", typeof(global.UI_Btn_HS_TB_TZ_my));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8obvqq41", typeof(global.UI_Btn_HS_TB_TZ_xiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohm043u", typeof(global.UI_Btn_HS_TB_WZ));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ogvkg7u", typeof(global.UI_Btn_HS_TB_WZ_EGG));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8obvqq44", typeof(global.UI_Btn_HS_TB_WZ_xiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8orylx45", typeof(global.UI_Btn_HS_zuixiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohmbl69", typeof(global.UI_Btn_build));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeegr6l", typeof(global.UI_Btn_egg_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ot4177x", typeof(global.UI_Btn_egg_2));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93e", typeof(global.UI_Btn_goumai));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8or77k5q", typeof(global.UI_Btn_goumai_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeg1k5v", typeof(global.UI_Btn_goumai_2));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8or77k5p", typeof(global.UI_Btn_goumai_3));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa96", typeof(global.UI_Btn_goumai_4));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa97", typeof(global.UI_Btn_goumai_5));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8olkpv6d", typeof(global.UI_Btn_goumaijuese));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o824", typeof(global.UI_Btn_gouwuche));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8otwy432", typeof(global.UI_Btn_guanbi));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeq7o4a", typeof(global.UI_Btn_guankanshipin));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa91", typeof(global.UI_Btn_guankanshipin_a));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8olkpv6e", typeof(global.UI_Btn_huodong));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o822", typeof(global.UI_Btn_kaishi));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8okir68w", typeof(global.UI_Btn_libaoyou));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oy54q8x", typeof(global.UI_Btn_libaozuo));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93d", typeof(global.UI_Btn_qianghua));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa94", typeof(global.UI_Btn_removeAd));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oqyts4j", typeof(global.UI_Btn_renwu));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o827", typeof(global.UI_Btn_shezhi));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o82j", typeof(global.UI_Btn_wangyou));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o82k", typeof(global.UI_Btn_wangzuo));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o82d", typeof(global.UI_Btn_xiaofangkuai));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oorth90", typeof(global.UI_Btn_zouguang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohmbl68", typeof(global.UI_Bulid_qianghua));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oon394w", typeof(global.UI_GlobalTextPopupMessage));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8onk2r4g", typeof(global.UI_UIShowParticle));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8okczr81", typeof(global.UI_anniu_WZ_LD));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oenuq3s", typeof(global.UI_anniu_WZ_TB));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ogvkg7v", typeof(global.UI_anniu_WZ_TB_EGG));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohm043v", typeof(global.UI_anniu_WZ_TB_H));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8obvqq42", typeof(global.UI_anniu_WZ_TB_xiao));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeq7o4b", typeof(global.UI_anniu_guankanshipin_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeq7o4c", typeof(global.UI_anniu_guankanshipin_2));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa92", typeof(global.UI_anniu_guankanshipin_3));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa95", typeof(global.UI_anniu_guankanshipin_4));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8omwxa93", typeof(global.UI_anniu_guankanshipin_a));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8okczr82", typeof(global.UI_anniu_tanhao_1));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ojtsa4f", typeof(global.UI_anniuwenzi));
            // This must stay equal to UI_defen.URL; changing one without the other leaves
            // CreateInstance casting an object of the wrong type.
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oq2l14e", typeof(global.UI_defen));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oqdwp4l", typeof(global.UI_dingbu));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8orxg24n", typeof(global.UI_dingbu_meidi));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oon394x", typeof(global.UI_global_tanchuang));
            // UI_defen casts its fourth child to UI_jiangbei, so this entry has to be registered
            // before any score bar is built.
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ow1o82e", typeof(global.UI_jiangbei));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8odfsa8p", typeof(global.UI_juhua));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ohmbl6a", typeof(global.UI_list_build));
            // UI_defen casts its third child to UI_lvshuzi and then reaches into its text fields
            // and transitions, which exist only on the bound class.
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oq2l14g", typeof(global.UI_lvshuzi));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8ot4tb4h", typeof(global.UI_lvshuzi_saoguang));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeegr6o", typeof(global.UI_tandandan));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oxzq93k", typeof(global.UI_wee));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8oeegr6m", typeof(global.UI_xiao_dbl));
            UIObjectFactory.SetPackageItemExtension("ui://2ubyok8otwvi66", typeof(global.UI_zhiyin));
        }
    }
}
