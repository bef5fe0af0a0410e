using System.Collections.Generic;

/// <summary>
/// Saved daily task: taskState 1 running, 2 finished; dayCount is the day of the task, from 1, and one
/// more once it is finished (TaskAwardInfoPO dayCount - 1 is then its reward); refreshTimeLong is the
/// local-time ms (BXDateUtil.CurrentMs) at which a new task is rolled.
/// </summary>
public class STask
{
	public int id = 1;
	public int randomTaskId;
	public int taskState;
	public int dayCount = 1;
	public long refreshTimeLong;
	public List<int> conditionIndex = new List<int>();
	public List<float> taskPlan = new List<float>();
	public List<float> taskMaxPlan = new List<float>();
}
