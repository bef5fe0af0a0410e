/*
 * Builds a row of upgrade entries for one home and type and marks each by the current level.
 * ResetUpgrade rebuilds the list with one item per HomeUpgradeInfoPO and calls ResetLevel.
 * ResetLevel fills every item's cost text and currency icon, then lets RestIcon decide the item's
 * state. Entries below the level are done, the entry at the level is the current one and may
 * pulse, and later ones are gray.
 */
namespace game
{
    using DG.Tweening;
    using FairyGUI;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class UI_qianghuashengji : GComponent
    {
        private System.Collections.Generic.List<HomeUpgradeInfoPO> infs;
        public const string URL = "ui://8y1sjbkprylx3e";
        public GList m_List;
        public Transition t_IN;
        /// <summary>
        /// Holds the list items in the same order as infs, so icons[i] shows infs[i]; it is cleared
        /// whenever the list is rebuilt or disposed.
        /// </summary>
        public System.Collections.Generic.List<global::global.UI_list_build> icons = new System.Collections.Generic.List<global::global.UI_list_build>();
        private void OnDispose()
        {
            this.ReleaseChildEffect();
            this.icons.Clear();
            // Removes every child from index 0 to the end and disposes them.
            this.m_List.RemoveChildren(0, -1, true);
        }

        public void ReleaseChildEffect()
        {
            for (int i = 0; i < this.icons.Count; i++)
            {
                global::global.UI_list_build bu = this.icons[i];
                this.icons[i].m_Btn_buidl.HideSelect();
            }
        }

        public void ResetUpgrade(int homeId, int typeId, int level)
        {
            // Old items are dropped and disposed first so that repeated calls don't stack items.
            this.icons.Clear();

            this.m_List.RemoveChildren(0, -1, true);

            this.infs = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntry(homeId, typeId);
            for (int i = 0; i < infs.Count; i++)
            {
                HomeUpgradeInfoPO inf = infs[i];
                global::global.UI_list_build icon = global::global.UI_list_build.CreateInstance();
                this.m_List.AddChild(icon);
                this.icons.Add(icon);
                icon.m_BJ_duihao.visible = false;
            }

            this.ResetLevel(level);
        }

        public global::global.UI_list_build GetTeachBuild(int index = 1)
        {
            // The as cast yields null when the child at index is not a UI_list_build.
            global::global.UI_list_build res = this.m_List.GetChildAt(index) as global::global.UI_list_build;
            return res;
        }

        public HomeUpgradeInfoPO GetUpgradeInfo()
        {
            // Returns the second entry, so it needs ResetUpgrade to have loaded at least two;
            // otherwise the list indexer throws.
            return infs[1];
        }

        public void ResetLevel(int level)
        {

            BtnAndFinish(level);

            for (int i = 0; i < this.icons.Count; i++)
            {
                HomeUpgradeInfoPO inf = this.infs[i];
                global::global.UI_list_build icon = this.icons[i];

                ConsumeInfoPO cost = SetConsume(inf.buyConsumeId);

                // value2 of the consume entry is shown as the cost amount. value1 picks the
                // CurrencyInfoPO whose btnIconName holds the package and item name for the icon.
                icon.m_Com_build.m_title.text = cost.value2.ToString();

                CurrencyInfoPO member = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(cost.value1);

                icon.m_Com_build.m_icon.icon = (UIPackage.GetItemURL(member.btnIconName[0], member.btnIconName[1]));
                icon.m_BJ_duihao.visible = false;
                icon.m_Com_build.visible = true;

                // The button keeps its consume id so that RestIcon can test it for the current
                // entry.
                icon.m_Btn_buidl.consumeId = inf.buyConsumeId;
                icon.t_huxi.Stop();

                RestIcon(i, level);
            }
        }

        public ConsumeInfoPO SetConsume(int consumeId)
        {
            ConsumeInfoPO cost = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consumeId);
            return cost;
        }

        private void BtnAndFinish(int level)
        {
            // A level at or past the item count means every entry is done, so infs[level] is not
            // read.
            if ((level) >= this.icons.Count) 
            {
                return;
            }
            HomeUpgradeInfoPO inf = this.GetUpgradeInf(level);
        }


        public HomeUpgradeInfoPO GetUpgradeInf(int level)
        {
            return infs[level];
        }

        public global::global.UI_Btn_build GetCurrBtn(int index)
        {
            if (this.icons != null)
            {
                if (this.icons[index] != null)
                {
                    return this.icons[index].m_Btn_buidl;
                }
            }
            return null;
        }

        public global::global.UI_Btn_HS_DAN_xiao GetCurrFreeBtn(int index)
        {
            if (this.icons != null)
            {
                if (this.icons[index] != null)
                {
                    return this.icons[index].m_Btn_mianfei;
                }
            }
            return null;
        }

        public void RestIcon(int index, int level)
        {
            if (this.icons == null)
            {
                return;
            }

            // Worked case with four entries and level 2: items 0 and 1 show the check mark and
            // colored art. Item 2 shows its cost and colored art and may pulse. Item 3 is gray
            // with no cost. With level 4, none is current.
            bool isComplete = index < level;
            HomeUpgradeInfoPO inf = this.infs[index];


            this.icons[index].m_BJ_duihao.visible = isComplete;
            this.icons[index].m_Btn_mianfei.visible = false;
            this.icons[index].m_Com_build.visible = (index == level) ? true : false;
            this.icons[index].m_Btn_buidl.isUpgradeItem = false;
            this.icons[index].m_Btn_buidl.isAdFree = false;

            if (index > level)
            {
                this.icons[index].m_Btn_buidl.m_Img_build.icon = (UIPackage.GetItemURL("game", inf.grayIconName));
            }
            else
            {
                this.icons[index].m_Btn_buidl.m_Img_build.icon = (UIPackage.GetItemURL("game", inf.colorizedIconName));
            }

            if (index == level)
            {
                // The previous item's pulse and selection are cleared so that only the current
                // entry looks selected.
                if ((index - 1) >= 0)
                {
                    this.icons[index - 1].t_huxi.Stop();
                    this.icons[index - 1].m_Btn_buidl.HideSelect();
                }

                this.icons[index].m_Btn_buidl.isUpgradeItem = true;
                int consumeId = this.icons[index].m_Btn_buidl.consumeId;
                // Only when ConsumeManager.Consume reports true for this cost does the item loop
                // its breathing transition and show its selection; the -1 repeats the transition
                // without end.
                if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(consumeId, false, false))
                {
                    this.icons[index].t_huxi.Play(-1, 0, new PlayCompleteCallback(
                        () => {
                        }
                        ));
                    this.icons[index].m_Btn_buidl.ShowSelect();
                }
                else
                {
                    this.icons[index].t_huxi.Stop();
                    this.icons[index].m_Btn_buidl.HideSelect();
                }
            }
            else
            {
                this.icons[index].t_huxi.Stop();
                this.icons[index].m_Btn_buidl.HideSelect();
            }

        }

        public static UI_qianghuashengji CreateInstance()
        {
            return (UI_qianghuashengji)UIPackage.CreateObject("game", "qianghuashengji");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The cast throws if the child at index 1 is not a GList; transition 0 is kept as the
            // entrance animation.
            this.m_List = (GList)this.GetChildAt(1);
            this.t_IN = this.GetTransitionAt(0);
        }

        public override void Dispose()
        {
            // Unregisters from the notification center, then releases selection effects and
            // disposes list items before the base dispose runs.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            this.OnDispose();
            base.Dispose();
        }

        private static PlayCompleteCallback nw;
    }
}
