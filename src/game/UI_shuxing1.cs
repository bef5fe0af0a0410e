/*
 * Shows one active buff as an icon plus a progress bar that drains as the buff runs. InitBuffer
 * stores the BufferState, fills the bar and picks the icon. UpdateBuffer and ReSetBufferProgress
 * then read that stored state, so InitBuffer must run first.
 */
namespace game
{
    using DG.Tweening;
    using FairyGUI;

    public class UI_shuxing1 : GComponent
    {
        public BufferState state;
        public const string URL = "ui://8y1sjbkpeju962";
        public UI_ProgressBar1 m_Jindutiao;
        public GLoader m_icon;
        public Transition t_IN;

        private void OnDispose()
        {
        }

        private void OnCreate()
        {
        }

        public void InitBuffer(BufferState state)
        {
            this.state = state;
            this.m_Jindutiao.value = 100.0;
            // Double, Helmet, Magnet and Plane map to prop ids 1 to 4; any other type keeps id 0
            // and looks up that entry.
            int kId = 0;
            if (state.type == BufferType.Prop_Double)
            {
                kId = 1;
            }
            else if (state.type == BufferType.Prop_Helmet)
            {
                kId = 2;
            }
            else if (state.type == BufferType.Prop_Magnet)
            {
                kId = 3;
            }
            else if (state.type == BufferType.Prop_Plane)
            {
                kId = 4;
            }
            PropValueInfoPO propInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(kId);
            // upgradeIconName holds the package name at index 0 and the item name at index 1.
            this.m_icon.icon = UIPackage.GetItemURL(propInfo.upgradeIconName[0], propInfo.upgradeIconName[1]);
        }

        public void UpdateBuffer()
        {
            // The bar shows the remaining share of the duration as a percent: 100 when timeCount
            // is 0, and 0 when timeCount equals durationTime.
            float val = 100f - ((this.state.timeCount / this.state.durationTime) * 100f);
            this.m_Jindutiao.value = val;
        }

        public void ReSetBufferProgress()
        {
            this.UpdateBuffer();
        }


        public static UI_shuxing1 CreateInstance()
        {
            return (UI_shuxing1)UIPackage.CreateObject("game", "shuxing1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Jindutiao = (UI_ProgressBar1)this.GetChildAt(1);
            this.m_icon = (GLoader)this.GetChildAt(2);
            this.t_IN = this.GetTransitionAt(0);
            this.OnCreate();
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            this.OnDispose();
            base.Dispose();
        }
    }
}
