/*
 * Keeps one daily random task: GetTask either restores the saved STask or rolls a new one from the
 * TaskRandomInfoPO table, picking distinct condition slots and a random target for each. Progress
 * lives in the STask lists taskPlan and taskMaxPlan, whose positions line up with
 * TaskData.conditions. Game code feeds progress through the add, cover and lock-action methods,
 * and all of them do nothing once the task is finished or while the tutorial runs.
 * CheckCurTaskFinish marks the task finished and advances dayCount, ReleaseGame clears per-run
 * progress and reports completion once, and Update rolls a new task after the refresh time passes.
 * Create must run before the other public methods, since they read _curTask.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using FairyGUI;
using UnityEngine;

public class TaskManager : SingletonManagerBase<TaskManager>
{

    public const int LockAction_1 = 1;
    public const int LockAction_2 = 2;
    public const int LockAction_3 = 3;
    public const int LockAction_4 = 4;

    /// <summary>
    /// Pairs the config row (inf), the saved progress (stask) and the resolved condition rows; each
    /// GetTask replaces the whole object.
    /// </summary>
    private TaskData _curTask;

    /// <summary>
    /// GetTask sets this from the saved state, so a task that was loaded already finished is not
    /// reported again by ReleaseGame.
    /// </summary>
    private bool isCurFinishAward = false; //当前任务完成, 存储再领奖

    //初始化
    public IEnumerator Create()
    {
        // Loading or rolling the task here makes _curTask non-null for Update and the public
        // methods.
        GetTask();
        yield return 0;
    }

    void Update()
    {
        // Expiry is only checked during a stage; outside one an expired task stays until Update
        // runs in a stage or GetTask runs again.
        if (GameManager.IsStage())
        {
            // Expired means refreshTimeLong is at or before the current millisecond clock; GetTask
            // then sees the same expiry, rolls and saves a new task, and only after that does the
            // refresh notification go out.
            bool isTime = ((_curTask.stask.refreshTimeLong - BXDateUtil.CurrentMs() > 0) ? false : true) ;
            if (isTime)
            {
                GetTask();
                NotificationCenter.DefaultCenter().PostNotification("ui_refresh_task");
            }
        }
    }

    void GetTask()
    {
        // The config table is keyed by task id, which the restore branch relies on to look up the
        // saved randomTaskId.
        IDictionary tdic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<TaskRandomInfoPO>();
        STask task = SingletonManagerBase<UserDataManager>.GetInstance().GetCurTask();

        bool isTime = ((task.refreshTimeLong - BXDateUtil.CurrentMs() > 0) ? false : true) ;
        _curTask = new TaskData();

        int id = task.randomTaskId;
        // Id 0 means no task has been rolled yet; both that case and expiry roll a fresh task,
        // overwrite the saved progress lists and save at once.
        if (id == 0 || isTime)
        {
            TaskRandomInfoPO rinf = GetRandomTask(tdic);
            task.randomTaskId = rinf.id;
            _curTask.inf = rinf;
            NewTask(rinf, task);

            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTask();
        }
        else
        {
            // Restoring keeps the saved conditionIndex, taskPlan and taskMaxPlan unchanged.
            TaskRandomInfoPO rinf = (TaskRandomInfoPO)tdic[id];
            task.randomTaskId = rinf.id;
            _curTask.inf = rinf;
        }
        _curTask.stask = task;

        AddConditionInfs(_curTask);
        // State 2 is the finished value that CheckCurTaskFinish sets.
        isCurFinishAward = _curTask.stask.taskState == 2;
    }

    /// <summary>
    /// Resolves each saved slot index through inf.conditionId to a ConditionInfoPO, so
    /// conditions[i] matches taskPlan[i] and taskMaxPlan[i]; the progress methods index all three
    /// lists with the same i.
    /// </summary>
    void AddConditionInfs(TaskData data)
    {
        data.conditions = new List<ConditionInfoPO>();
        for (int i=0; i < data.stask.conditionIndex.Count; i++)
        {
            int id = data.inf.conditionId[data.stask.conditionIndex[i]];
            ConditionInfoPO cpo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConditionInfoPO>(id);
            data.conditions.Add(cpo);
        }
    }

    /// <summary>
    /// Draws maxCount distinct slot indices by rejection, so maxCount must not exceed the number of
    /// condition ids or the loop never ends; with 5 ids and maxCount 3 a result might be [4, 0, 2].
    /// </summary>
    void NewTask(TaskRandomInfoPO randomInf, STask task)
    {
        //生成
        int max = randomInf.maxCount;
        List<int> newlist = new List<int>();
        while (newlist.Count < max)
        {
            bool isFind = true;
            // Integer Random.Range excludes the upper bound, so num is always a valid index into
            // conditionId.
            int num = UnityEngine.Random.Range(0, randomInf.conditionId.Count);
            for (int i=0; i<newlist.Count; i++)
            {
                if(num == newlist[i])
                {
                    isFind = false;
                    break;
                }
            }
            if (isFind)
                newlist.Add(num);
        }
        task.conditionIndex = newlist;

        // Each chosen condition starts at progress 0 with its own random target, in the same order
        // as conditionIndex.
        task.taskPlan   = new List<float>();
        task.taskMaxPlan = new List<float>();

        for (int i=0; i<max; i++)
        {
            task.taskPlan.Add(0);
            int index = task.conditionIndex[i];
            float maxPlan = RandomTaskMaxPlan(randomInf.conditionId[index]);
            task.taskMaxPlan.Add(maxPlan);
        }

        // The refresh time is midnight at the start of the next calendar day by DateTime.Now, so a
        // task rolled at any hour expires at that same moment.
        DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        date = date.AddDays(1);
        long refreshLong = BXDateUtil.DateTimeToMs(date);
        task.refreshTimeLong = refreshLong;

        // State 1 is the in-progress value that CheckCurTaskFinish later replaces with 2.
        task.taskState = 1;
    }
    /// <summary>
    /// Picks a whole-number target from the condition's value2 to value3 and scales it by k, which
    /// is 100 or 10 for the three listed types and 1 otherwise.
    /// </summary>
    float RandomTaskMaxPlan(int condtionId)
    {
        ConditionInfoPO cpo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConditionInfoPO>(condtionId);
        if(cpo == null)
            Debug.LogError("inf:" + condtionId);
        TaskType type = (TaskType)(cpo.type);
        int k = 1;
        switch (type)
        {
            case TaskType.traveled:
                k = 100;
                break;
            case TaskType.getGold:
                k = 100;
                break;
            case TaskType.flyGetGold:
                k = 10;
                break;
            default:
                k = 1;
                break;
        }

        // Float Random.Range includes both ends and the int cast applies before multiplying by k;
        // e.g. value2 3 and value3 5 for traveled give 300, 400 or 500, and 600 only when exactly
        // 6 is drawn.
        float max = UnityEngine.Random.Range(cpo.value2, cpo.value3 + 1f);

        return (int)max * k;
    }
    /// <summary>
    /// Walks the values up to the drawn position, giving each row an equal chance; it returns null
    /// only when the dictionary is empty.
    /// </summary>
    private TaskRandomInfoPO GetRandomTask(IDictionary dic)
    {
        int index = 0;
        int num = UnityEngine.Random.Range(0, dic.Count);
        foreach (TaskRandomInfoPO po in dic.Values)
        {
            if (index == num)
                return po;
            index++;
        }
        return null;
    }

    /// <summary>
    /// 强制终止
    /// </summary>
    public void ObstructLockAction(SwipeDirection value1)
    {
        // Resets to 0 each lockAction condition whose value1 equals the given direction, so its
        // accumulated time starts over.
        if (_curTask.stask.taskState == 2 || !IsCheckTask())
            return;
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            if (cpo.type == (int)TaskType.lockAction && cpo.value1 == (int)value1)
            {
                _curTask.stask.taskPlan[i] = 0f;
            }
        }
    }
    /// <summary>
    /// Adds one fixed time step in seconds to every lockAction condition per call, whatever its
    /// value1; once a condition reaches its target the whole task is checked, and a finished task
    /// stops the loop so later conditions get no more time.
    /// </summary>
    public void UpdateLockAction()
    {
        if (_curTask.stask.taskState == 2 || !IsCheckTask())
            return;
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            if (cpo.type == (int)TaskType.lockAction)
            {
                _curTask.stask.taskPlan[i] += Time.fixedDeltaTime;

                if (_curTask.stask.taskPlan[i] >= _curTask.stask.taskMaxPlan[i])
                {
                    CheckCurTaskFinish();
                    if (_curTask.stask.taskState == 2)
                        return;
                }
            }
        }
    }

    //游戏释放, 每次游戏重置完成数据
    public void ReleaseGame()
    {
        // Only flyGetGold, traveled and lockAction progress is per run and cleared here; other
        // types keep progress across runs, and nothing is cleared once the task is finished.
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            if (cpo.type == (int)TaskType.flyGetGold || cpo.type == (int)TaskType.traveled || cpo.type == (int)TaskType.lockAction)
            {
                if (_curTask.stask.taskState != 2)
                {
                    _curTask.stask.taskPlan[i] = 0;
                }
            }
        }

        // Currency is saved and TASK_FINISH sent at most once per task, guarded by
        // isCurFinishAward.
        if (_curTask.stask.taskState == 2 && !isCurFinishAward)
        {
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
            //埋点 -- 任务完成
            isCurFinishAward = true;
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("tId", "" + _curTask.stask.id);
            BXStatisticsManage.Instance.Event("TASK_FINISH", data);
        }
        // The task is saved on every release, so both the per-run resets and the kept progress
        // persist.
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveTask();
    }

    /// <summary> 覆盖任务进度 </summary>
    public void CoverTaskPlan(TaskType type, float value1)
    {
        // Overwrites instead of adding, for every condition of the type whatever its value1,
        // clamped to the target; e.g. target 500 and value1 730 stores 500.
        if (_curTask.stask.taskState == 2 || !IsCheckTask())
            return;
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            if (cpo.type == (int)type)
            {
                _curTask.stask.taskPlan[i] = value1;
                if (_curTask.stask.taskPlan[i] > _curTask.stask.taskMaxPlan[i])
                {
                    _curTask.stask.taskPlan[i] = _curTask.stask.taskMaxPlan[i];
                }
            }
        }
        CheckCurTaskFinish();
    }

    /// <summary> 增加任务进度 </summary>
    public void AddTaskPlan(TaskType type, int value1)
    {
        // Adds exactly one per call to each matching condition still below its target; value1 only
        // selects matching conditions and is not an amount.
        if (_curTask.stask.taskState == 2 || !IsCheckTask())
            return;
        
        bool isUpdate = false;
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            
            if (cpo.type == (int)type && cpo.value1 == value1)
            {
                if (_curTask.stask.taskPlan[i] < _curTask.stask.taskMaxPlan[i])
                {
                    _curTask.stask.taskPlan[i] ++;
                    isUpdate = true;
                }
            }
        }
        // The finish check sends no notification of its own because any increment already sends
        // u_g_t_update below, so a finishing increment notifies once.
        CheckCurTaskFinish(false);

        if (isUpdate)
        {
            NotificationCenter.DefaultCenter().PostNotification("u_g_t_update", _curTask);
        }
    }

    /// <summary>
    /// The task finishes only when every progress value has reached its target, and an empty
    /// conditions list counts as finished; every caller returns early on state 2, so dayCount
    /// advances once per task.
    /// </summary>
    void CheckCurTaskFinish(bool isPushUI = true)
    {
        bool isFinish = true;
        for (int i = 0; i < _curTask.conditions.Count; i++)
        {
            ConditionInfoPO cpo = _curTask.conditions[i];
            if (_curTask.stask.taskPlan[i] < _curTask.stask.taskMaxPlan[i])
            {
                isFinish = false;
                break;
            }
        }
        if (isFinish)
        {
            _curTask.stask.taskState = 2;
            // dayCount moves to the next day, and the reward row of the finished one is dayCount - 1.
            _curTask.stask.dayCount++;
            if (isPushUI)
            {
                NotificationCenter.DefaultCenter().PostNotification("u_g_t_update", _curTask);   //推送UI
            }
        }
    }

    /// <summary>
    /// Progress is blocked while TeachManager reports the tutorial as unfinished.
    /// </summary>
    private bool IsCheckTask() {
        return !TeachManager.IsTeach();
    }

    /// <summary> 剩余时间 是 秒数 </summary>
    public long GetCurSurplusTime()
    {
        // Dividing milliseconds by 1000 truncates toward zero, and the result turns negative once
        // the refresh time has passed.
        return (_curTask.stask.refreshTimeLong - BXDateUtil.CurrentMs()) / 1000;
    }

    /// <summary> 获得任务 </summary>
    public TaskData GetCurTask()
    {
        return _curTask;
    }

    /// <summary> 获得 UI显示的任务 </summary> showCount显示的个数（包括已经完成的）
    public TaskUIData GetTaskUIData(int showCount = 10)
    {
        TaskUIData uiTask = new TaskUIData();
        uiTask.taskData = _curTask;
        uiTask.taskName = _curTask.inf.name;

        // A finished task has already been counted, so one is taken back to show the reward for
        // today's task; day is 0 for the first day.
        int day = _curTask.stask.dayCount - 1;
        if (_curTask.stask.taskState == 2)
            day--;
        // E.g. day 2, showCount 5 gives index 2 of the first page; day 5 gives index 0 of the second.
        uiTask.awardIndex = day % showCount;

        //(当前完成的次数/ 显示个数)*显示个数 === 隐藏的完成次数
        int i = day / showCount;
        for (int k = 0; k < showCount; k++)
        {
            // Award rows are numbered from 1, so page i covers ids i*showCount+1 to
            // (i+1)*showCount; e.g. showCount 10 and day 13 fetch ids 11 to 20 with awardIndex 3.
            int cardId = i * showCount + (k + 1);
            TaskAwardInfoPO tapo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TaskAwardInfoPO>(cardId);
            uiTask.awardList.Add(tapo);
        }

        return uiTask;
    }

    /// <summary>
    /// A UI view of one TaskData plus one page of award rows; its methods read through the
    /// referenced TaskData, so they follow later progress on it.
    /// </summary>
    public class TaskUIData
    {
        public string taskName;
        public TaskData taskData;
        public int awardIndex;

        public List<TaskAwardInfoPO> awardList = new List<TaskAwardInfoPO>();

        public List<ConditionInfoPO> GetConditions()
        {
            return taskData.conditions;
        }
        public bool IsTaskFinish()
        {
            return (taskData.stask.taskState == 2) ? true : false;
        }
        public long GetCurSurplusTime()
        {
            return (taskData.stask.refreshTimeLong - BXDateUtil.CurrentMs()) / 1000;
        }
    }

    public class TaskData
    {
        public TaskRandomInfoPO inf;
        public STask stask;
        public List<ConditionInfoPO> conditions;
    }
}
