using System.Collections.Generic;

/// <summary>
/// Terrain group data of the levels, built from LevelGroupInfoPO. Rows with the same levelId and
/// groupId are, in id order, the steps of that group: a row's terrainGroupIds are the candidates of
/// its step, and the finalGroupIds of all its rows, keyed by their difficultyType, are drawn from
/// once the steps are done. The rows of level TEACH_LEVEL_ID are the steps of the tutorial run.
/// </summary>
public class LevelDataManager : SingletonManagerBase<LevelDataManager>
{
	private const int TEACH_LEVEL_ID = 0;

	private Dictionary<int, LDLevelData> _levelDatas = new Dictionary<int, LDLevelData>();

	public void Create()
	{
		_levelDatas.Clear();
		List<LevelGroupInfoPO> rows = new List<LevelGroupInfoPO>();
		foreach (LevelGroupInfoPO po in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<LevelGroupInfoPO>().Values)
		{
			rows.Add(po);
		}
		rows.Sort((a, b) => a.id.CompareTo(b.id));
		foreach (LevelGroupInfoPO po in rows)
		{
			LDLevelData level = GetLevelData(po.levelId);
			if (level == null)
			{
				level = new LDLevelData();
				level.levelId = po.levelId;
				level.levelGroupDatas = new List<LDLevelGroupData>();
				level.poolTerrainIds = new Dictionary<long, long>();
				_levelDatas.Add(po.levelId, level);
			}
			LDLevelGroupData group = level.levelGroupDatas.Find(g => g.groupId == po.groupId);
			if (group == null)
			{
				group = new LDLevelGroupData();
				group.groupId = po.groupId;
				group.terrainGroupsInfos = new List<List<LDTerrainGroupData>>();
				group.finalGroupIds = new Dictionary<int, List<LDTerrainGroupData>>();
				level.levelGroupDatas.Add(group);
			}
			group.terrainGroupsInfos.Add(CreateGroups(level, po.terrainGroupIds));
			foreach (LDTerrainGroupData data in CreateGroups(level, po.finalGroupIds))
			{
				List<LDTerrainGroupData> finals;
				if (!group.finalGroupIds.TryGetValue(data.groupInf.difficultyType, out finals))
				{
					finals = new List<LDTerrainGroupData>();
					group.finalGroupIds.Add(data.groupInf.difficultyType, finals);
				}
				finals.Add(data);
			}
		}
	}

	private List<LDTerrainGroupData> CreateGroups(LDLevelData level, List<int> terrainGroupIds)
	{
		List<LDTerrainGroupData> list = new List<LDTerrainGroupData>();
		for (int i = 0; i < terrainGroupIds.Count; i++)
		{
			LDTerrainGroupData data = new LDTerrainGroupData();
			data.groupInf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<TerrainGroupInfoPO>(terrainGroupIds[i]);
			data.ResetLock();
			level.AddTerrainIdToPoolId(data.groupInf);
			list.Add(data);
		}
		return list;
	}

	/// <summary>
	/// Unlocks every group again, so the next run draws from fresh weights.
	/// </summary>
	public void ReleaseGroupData()
	{
		foreach (LDLevelData level in _levelDatas.Values)
		{
			foreach (LDLevelGroupData group in level.levelGroupDatas)
			{
				foreach (List<LDTerrainGroupData> list in group.terrainGroupsInfos)
				{
					list.ForEach(d => d.ResetLock());
				}
				foreach (List<LDTerrainGroupData> list in group.finalGroupIds.Values)
				{
					list.ForEach(d => d.ResetLock());
				}
			}
		}
	}

	public LDLevelData GetLevelData(int levelId)
	{
		LDLevelData level;
		_levelDatas.TryGetValue(levelId, out level);
		return level;
	}

	private LDLevelGroupData GetGroup(int levelId, int groupId)
	{
		return GetLevelData(levelId).levelGroupDatas.Find(g => g.groupId == groupId);
	}

	public List<LDTerrainGroupData> GetTerrainGroups(int levelId, int groupId, int index)
	{
		return GetGroup(levelId, groupId).terrainGroupsInfos[index];
	}

	public int GetTerrainGroupsCount(int levelId, int groupId)
	{
		return GetGroup(levelId, groupId).terrainGroupsInfos.Count;
	}

	/// <summary>
	/// The final groups of the highest difficulty not above the given one; when every difficulty is
	/// above it, those of the lowest.
	/// </summary>
	public List<LDTerrainGroupData> GetFinalGroups(int levelId, int groupId, int difficulty)
	{
		List<LDTerrainGroupData> result = null;
		int key = 0;
		foreach (KeyValuePair<int, List<LDTerrainGroupData>> pair in GetGroup(levelId, groupId).finalGroupIds)
		{
			bool better = pair.Key <= difficulty ? (key > difficulty || pair.Key > key) : (key > difficulty && pair.Key < key);
			if (result == null || better)
			{
				result = pair.Value;
				key = pair.Key;
			}
		}
		return result;
	}

	public List<LDTerrainGroupData> GetTeachFinalGroups(int index)
	{
		return GetLevelData(TEACH_LEVEL_ID).levelGroupDatas[0].terrainGroupsInfos[index];
	}

	public int GetTeachFinalGroupCounts()
	{
		return GetLevelData(TEACH_LEVEL_ID).levelGroupDatas[0].terrainGroupsInfos.Count;
	}
}
