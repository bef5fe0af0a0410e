using FairyGUI;
using UnityEngine;

namespace game
{
    public class gameBinder
    {
        /// <summary>
        /// Each call only records a URL-to-type mapping and creates no object, so the calls may
        /// appear in any order. FairyGUI later builds each type through its public parameterless
        /// constructor and treats it as a GComponent, so every listed class needs both. Objects
        /// created before this method runs keep the plain classes they were built with.
        /// </summary>
        public static void BindAll()
        {
            // The string must equal the item's URL in the published package. A mismatch raises no
            // error here, but the item is then built as a plain component, and typed casts against
            // it fail.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeju962", typeof(game.UI_shuxing1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i87", typeof(game.UI_haohualibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia3", typeof(game.UI_GameRefocusUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnz43ak", typeof(game.UI_CodeUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnz43ai", typeof(game.UI_duimianma));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq933", typeof(game.UI_JueSeShengJi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi70", typeof(game.UI_Lock_build));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpv22wa1", typeof(game.UI_Egg_Down_Panel));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i7x", typeof(game.UI_jueselibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeegr7l", typeof(game.UI_ShiJian1));
            // Same string as UI_tishi.URL. UI_tishi.CreateInstance casts the result of
            // CreateObject to UI_tishi and depends on this entry.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkczr9t", typeof(game.UI_tishi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpubfd8a", typeof(game.UI_haohualibaoCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx57", typeof(game.UI_Btn_dakai));
            // Matches UI_xiaotanchuang.URL. That class's ConstructFromXML also needs the
            // UI_Baoxianxiang_icon entry further down to cast its child 5.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp5bfw64", typeof(game.UI_xiaotanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfm5c6i", typeof(game.UI_daoju));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq935", typeof(game.UI_jueSeShengjiu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppu0pa0", typeof(game.UI_WaitUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3j", typeof(game.UI_TreasureChest));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkczr9u", typeof(game.UI_Tishiwenzi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5k", typeof(game.UI_GouMai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeegr79", typeof(game.UI_EggUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpd9yc65", typeof(game.UI_Player3DCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq937", typeof(game.UI_jindutiao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia2", typeof(game.UI_IPhoneXBlackBar));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfm5c6j", typeof(game.UI_daoju1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia5", typeof(game.UI_refocus_dialog));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpw1o82r", typeof(game.UI_Btn_zanting));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi6x", typeof(game.UI_chengzhangli));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx59", typeof(game.UI_anniu_WZ_TB));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5m", typeof(game.UI_goumaitanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkqlt66", typeof(game.UI_Bangzhuxinxi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq939", typeof(game.UI_BJ_xuanxiang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkplolba6", typeof(game.UI_IPhoneXMask));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpturz6k", typeof(game.UI_GameUICreateBaoxianxiang_icon));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9ql", typeof(game.UI_TreasureChest_dakai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpvjvpan", typeof(game.UI_UIUnLockRoleEffect));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5o", typeof(game.UI_goumaitanchuang_shiyong));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpw9mh5a", typeof(game.UI_Btn_xiaohao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qq", typeof(game.UI_GameSettingUI));
            // Matches UI_tanchuang.URL. Its casts of children 3 and 4 to global-package button
            // classes are not covered by any entry in this method, since every type registered
            // here is from the game namespace.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkqlt68", typeof(game.UI_tanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5c", typeof(game.UI_JiangLi));
            // Lets child 5 of UI_xiaotanchuang come out as UI_Baoxianxiang_icon, which its
            // ConstructFromXML casts to without a check.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkph1uo5p", typeof(game.UI_Baoxianxiang_icon));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qm", typeof(game.UI_GamePauseUI));
            // Matches UI_zanting.URL, which UI_zanting.CreateInstance relies on.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpo98v69", typeof(game.UI_zanting));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpqynp6l", typeof(game.UI_GameExitUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65r", typeof(game.UI_SheZhi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpscvo9y", typeof(game.UI_goumai1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi6z", typeof(game.UI_Gamechengzhanglibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qp", typeof(game.UI_HelpMeUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65s", typeof(game.UI_jiujiuwo));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpscvo9z", typeof(game.UI_RewardTips));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpbvqq3c", typeof(game.UI_shuliang_tubiao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qi", typeof(game.UI_Loading));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpo82nap", typeof(game.UI_FootballReward));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps6d92", typeof(game.UI_HomeUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65t", typeof(game.UI_KanShiPin));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qk", typeof(game.UI_HomeUpgrade));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp8mzpa0", typeof(game.UI_AnimButtonCache));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5e", typeof(game.UI_MeiRiRenWu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3d", typeof(game.UI_gaofen));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoke7ad", typeof(game.UI_RoleLiBao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp95y66c", typeof(game.UI_Btn_buyJinGui));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpera36r", typeof(game.UI_goumaijuese));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp95y66d", typeof(game.UI_anniu_BUY_JG_WZ_TB));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65u", typeof(game.UI_RenWu_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65v", typeof(game.UI_RenWu_2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprll40", typeof(game.UI_GameUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i88", typeof(game.UI_juesekubao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qo", typeof(game.UI_ResultUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qh", typeof(game.UI_CoverUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3e", typeof(game.UI_qianghuashengji));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65w", typeof(game.UI_RenWu_3));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpl78l6e", typeof(game.UI_SelectPlayer3DCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5g", typeof(game.UI_meirirenwu_tian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpocfr5h", typeof(game.UI_ShiJian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpphjo89", typeof(game.UI_EggUI_Open));
            // Matches UI_shuoming.URL. Once FairyGUI builds the item through this entry,
            // UI_shuoming binds child 1 and transitions 0 and 1.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwhg7v", typeof(game.UI_shuoming));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi73", typeof(game.UI_Lock_building));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeju961", typeof(game.UI_ProgressBar1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpera36s", typeof(game.UI_Juesegoumai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnzgu6t", typeof(game.UI_Gamestart_list));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwhg7v", typeof(game.UI_shuoming));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfbzi31", typeof(game.UI_Btn_zuoyuu));
        }
    }
}
