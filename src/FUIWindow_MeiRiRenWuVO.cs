/*
 * Shows one daily task: its name, a row of progress icons for its conditions, a countdown and a
 * list of reward cells. Init pulls the task's UI data from TaskManager and fills all of these. It
 * runs on awake and again whenever the ui_refresh_task notification arrives. ResetIcons rebuilds
 * the condition icons from scratch. The FreeTimer coroutine rewrites the countdown text once per
 * second through TimeFormat. Each reward cell picks its animation from its position relative to
 * the task's current award index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game;
using global;
using FairyGUI;

public class FUIWindow_MeiRiRenWuVO : FUIWindowBase
{
    protected UI_MeiRiRenWu _fui;
    /// <summary>
    /// Set by Init and read by ResetIcons, so ResetIcons must run after it.
    /// </summary>
    TaskManager.TaskUIData td = null;
    private List<UI_BJ_icon> _taskIcons = new List<UI_BJ_icon>();
    int hour;
    int minute1;
    int second;
    int millisecond;


    public FUIWindow_MeiRiRenWuVO()
    {
    }

    public override void InitOnAwake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, NotifUpdateCurrent, "ui_refresh_task");
		FUIEventManager.Instance.AddCustomEvent(_fui.m_Renwu_1.m_Btn_Close, Event_Close);
        Init();
    }
    public override void ReAwake()
    {
    }

    private void NotifUpdateCurrent(Notification notif)
    {
        Init();
    }

    private void Init()
    {
        // The same value serves as the task id and as the number of reward cells kept visible:
        // children from index 5 up are hidden.
        int taskid = 5;
        GList jiaGl = _fui.m_Renwu_2.m_List_jiangli;
        for (int i = 0; i < jiaGl.numChildren; i++)
        {
            if (i >= taskid)
            {
                jiaGl.GetChildAt(i).visible = false;
            }
        }

        td = TaskManager.Instance.GetTaskUIData(taskid);
        _fui.m_Renwu_1.m_Text_taskName.text = td.taskName;
        ResetIcons();
        StartCoroutine(FreeTimer(td.GetCurSurplusTime()));
        List<TaskAwardInfoPO> awardlist = td.awardList;
        for (int j = 0; j < awardlist.Count; j++)
        {
            TaskAwardInfoPO info = awardlist[j];
            // Cells are read by index, not created, so the list must already hold a cell for every
            // award.
            UI_meirirenwu_tian cell = _fui.m_Renwu_2.m_List_jiangli.GetChildAt(j) as UI_meirirenwu_tian;
            cell.m_waifaguang.visible = (td.awardIndex == j);
            cell.m_title.text = info.name;
            Debug.Log("i:" + j + ", taskname:" + info.name + ",td.awardIndex:" + td.awardIndex);
            // Example with awardIndex 2: cells 0 and 1 play the finish animation. Cell 2 glows and
            // plays either finish or its one/two-award animation, depending on the task state.
            // Cells 3 and 4 play their one/two-award animation.
            if (td.awardIndex == j)
            {
                if (td.IsTaskFinish())
                {
                    cell.t_Ani_Finish.Play();
                }
                else
                {
                    if (info.awardsId.Count > 1)
                        cell.t_Ani_Two.Play();
                    else
                        cell.t_Ani_One.Play();
                }
            }
            else if (j < td.awardIndex)
            {
                cell.t_Ani_Finish.Play();
            }
            else
            { 
                if (info.awardsId.Count > 1)
                    cell.t_Ani_Two.Play();
                else
                    cell.t_Ani_One.Play();
            }


            for (int k = 0; k < info.awardsId.Count; k++)
            {
            	int awardId = info.awardsId[k];
				AwardInfoPO award = PropertyManager.Instance.GetPrototypeValue<AwardInfoPO>(awardId);
				CurrencyInfoPO iconInfo = PropertyManager.Instance.GetPrototypeValue<CurrencyInfoPO>(award.value1);
				// A cell has two slots: the first award fills slot 1, and every later award writes
				// slot 2.
				if (k > 0)
                {
                    cell.m_Text_Num2.text = award.value2.ToString();
                    cell.m_Loader_icon2.icon = UIPackage.GetItemURL(iconInfo.btnIconName[0], iconInfo.btnIconName[1]);
                }
                else
                {
                    cell.m_Text_num1.text = award.value2.ToString();
                    cell.m_Loader_icon1.icon = UIPackage.GetItemURL(iconInfo.btnIconName[0], iconInfo.btnIconName[1]);
                }
            }
        }
    }

    public override void ReStart()
    {
    }

    private void Event_Close(FUIEventCallBack callBack)
    {
        FUIPopupManager.Instance.ClosePopup(this);
    }

    private void ResetIcons()
    {
        TaskManager.TaskData info = td.taskData;

        _taskIcons.Clear();
		// Removes and disposes every child, so the rebuilt list holds exactly one icon per
		// condition.
		_fui.m_Renwu_1.m_List_Prop.RemoveChildren(0, -1, true);
		for (int i = 0; i < info.conditions.Count; i++)
        {
            ConditionInfoPO conditionInfo = info.conditions[i];
            // taskPlan and taskMaxPlan are indexed like conditions, giving the current and the
            // target progress of condition i.
            int _cur = (int)info.stask.taskPlan[i];
            int _max = (int)info.stask.taskMaxPlan[i];
            UI_BJ_icon uibj = UI_BJ_icon.CreateInstance();
            uibj.SetData(conditionInfo, _cur, _max);
			_fui.m_Renwu_1.m_List_Prop.AddChild(uibj);
            _taskIcons.Add(uibj);
        }
    }

    /// <summary>
    /// 免费计时
    /// </summary>
    /// <param name="time"></param>
	/// <returns></returns>
    public IEnumerator FreeTimer(float time)
    {
        // Counts down whole seconds: a start of 2.5 shows 2.5, 1.5 and 0.5, then the loop ends at
        // -0.5.
        while (time > 0)
        {
            _fui.m_Renwu_1.m_Text_3.text = TimeFormat(time);
            yield return new WaitForSeconds(1f);
            time--;
        }
        Debug.Log("FreeTimer倒计时结束");
    }


    public string TimeFormat(float timeSpend)
    {
        // Example: 3725 seconds gives hour 1, minute 2 and second 5; only hours and minutes reach
        // the text.
        hour = (int)timeSpend / 3600;
        minute1 = ((int)timeSpend - hour * 3600) / 60;
        second = (int)timeSpend - hour * 3600 - minute1 * 60;
        millisecond = (int)((timeSpend - (int)timeSpend) * 1000);
        return string.Format("下一个任务{0}小时{1}分钟", hour, minute1);
    }

    new
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_MeiRiRenWu win = UI_MeiRiRenWu.CreateInstance();
        GRoot.inst.AddChild(win);
        FUIWindow_MeiRiRenWuVO u = win.displayObject.gameObject.AddComponent<FUIWindow_MeiRiRenWuVO>();
        u.SetWindow(win);
        return u;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_MeiRiRenWu)window;
    }

}
