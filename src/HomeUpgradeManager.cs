/*
 * Indexes home upgrade rows by home id and then by type, so screens can ask how many upgrade
 * categories a home has and fetch the rows of one category. CreateData must run before the
 * getters, which answer 0 or null for homes or types it did not see.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeUpgradeManager : SingletonManagerBase<HomeUpgradeManager>
{
    /// <summary>
    /// Home id to type to rows, each list in the order the prototype dictionary enumerates them;
    /// calling CreateData twice adds every row again.
    /// </summary>
    Dictionary<int, Dictionary<int,List<HomeUpgradeInfoPO>>> upgradeDatas = new Dictionary<int, Dictionary<int, List<HomeUpgradeInfoPO>>>();


    public IEnumerator CreateData()
    {
        IDictionary dic = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<HomeUpgradeInfoPO>();
        foreach (HomeUpgradeInfoPO item in dic.Values)
        {
            int homeId = item.homeId;
            int typeId = item.type;
            Dictionary<int, List<HomeUpgradeInfoPO>> homeTypeData = null;
            if (!upgradeDatas.TryGetValue(homeId,out homeTypeData))
            {
                homeTypeData = new Dictionary<int, List<HomeUpgradeInfoPO>>();
                upgradeDatas.Add(homeId,homeTypeData);
            }

            List<HomeUpgradeInfoPO> homeTypeDatas = null;
            if (!homeTypeData.TryGetValue(typeId,out homeTypeDatas))
            {
                homeTypeDatas = new List<HomeUpgradeInfoPO>();
                homeTypeData.Add(typeId, homeTypeDatas);
            }
            homeTypeDatas.Add(item);
        }
        yield return 0;
    }

    /// <summary>
    /// 获取家园升级大类数量
    /// </summary>
    public int GetEntryCount(int homeId)
    {
        Dictionary<int, List<HomeUpgradeInfoPO>> homeTypeData = null;
        if (!upgradeDatas.TryGetValue(homeId, out homeTypeData))
        {
            return 0;
        }
        // Number of distinct types seen for this home.
        return homeTypeData.Count;
    }

    /// <summary>
    /// 获取家园升级大类的小类型
    /// </summary>
    public List<HomeUpgradeInfoPO> GetEntry(int homeId,int typeId)
    {
        Dictionary<int, List<HomeUpgradeInfoPO>> homeTypeData = null;
        if (!upgradeDatas.TryGetValue(homeId, out homeTypeData))
        {
            // Null, not an empty list, when either the home or the type is unknown.
            return null;
        }
        List<HomeUpgradeInfoPO> homeTypeDatas = null;
        if (!homeTypeData.TryGetValue(typeId, out homeTypeDatas))
        {
            return null;
        }
        return homeTypeDatas;
    }
}
