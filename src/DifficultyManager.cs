/*
 * Tracks per-run progress through level data lists and tells terrain generation when to raise
 * difficulty, spawn an in-flight prop, place an entry tunnel or switch the communal facility
 * group. StartGame must run first, because it zeroes the cursors and parses the tunnel groups.
 * Each Set method compares a terrain index with the next unused entry of its own list. It advances
 * that list's cursor only on a match, so entries are used in order and each only once.
 */
using System.Collections.Generic;
using UnityEngine;

//生成游戏地形难度
public class DifficultyManager : SingletonManagerBase<DifficultyManager>
{
    private int changeIndex;
    private int otfChangeIndex;
    private int tunnelChangeIndex;
    //缓存入口分组
    private List<List<int>> _randomTunnel = new List<List<int>>();

    /// <summary>
    /// 游戏开始重置处理
    /// </summary>
    /// <param name="homeInf"></param>
    public void StartGame(HomeInfoPO homeInf)
    {
        changeIndex = 0;
        otfChangeIndex = 0;
        tunnelChangeIndex = 0;
        _randomTunnel.Clear();
        //将入口分组id转换存储
        for (int i = 0; i < homeInf.entryTunnelGroupId.Count; i++)
        {
            string groupId = homeInf.entryTunnelGroupId[i];
            // Each group string holds '#'-separated ids, so "2#5#9" becomes [2, 5, 9]. The outer
            // list keeps the order of entryTunnelGroupId, so it lines up by index with spawnTunnel
            // and entryTunnelOdds.
            string[] temp = groupId.Split('#');
            List<int> temps = new List<int>();
            for (int j = 0; j < temp.Length; j++)
            {
                string j_ = temp[j];
                temps.Add(int.Parse(j_));
            }

            _randomTunnel.Add(temps);
        }
    }

    //设置地形难度
    public void SetTerrainDifficulty(HomeInfoPO inf, TerrainManagerV3.ShowTerrain showTe)
    {
        // The data lists count terrains from one. With changeDifficultys [3, 7], the terrain with
        // tIndex 2 adds the first difficulty step and tIndex 6 adds the second.
        int terrainIndex = showTe.tIndex + 1;
        if (changeIndex > inf.changeDifficultys.Count - 1)
        {
            return;
        }

        int cDif = inf.changeDifficultys[changeIndex];

        if (cDif == terrainIndex)
        {
            SingletonManagerBase<TerrainManagerV3>.GetInstance().AddDifficulty();
            changeIndex++;
        }
    }

    #region 生成在飞道具

    /// <summary>
    /// 在飞道具索引
    /// </summary>
    public bool SetTerrainOTF(HomeInfoPO inf, TerrainManagerV3.ShowTerrain showTe)
    {
        int terrainIndex = showTe.tIndex + 1;
        if (otfChangeIndex > inf.spawnOTF.Count - 1)
        {
            return false;
        }

        int cDif = inf.spawnOTF[otfChangeIndex];

        if (cDif == terrainIndex)
        {
            otfChangeIndex++;
            return true;
        }

        return false;
    }
    #endregion

    #region 设置入口隧道的生成
    //设置入口隧道的生成
    public bool SetTerrainTunnel
        (HomeInfoPO dataInf, int curIndex, ref int groupId)
    {
        if (tunnelChangeIndex > dataInf.spawnTunnel.Count - 1)
        {
            return false;
        }

        //入口隧道概率为 0 则不生成 
        if (dataInf.entryTunnelOdds.Count == 0 || (dataInf.entryTunnelOdds.Count == 1 && dataInf.entryTunnelOdds[0] == 0))
        {
            return false;
        }
        // Unlike the other checks, curIndex is compared as given, without adding one.
        int cDif = dataInf.spawnTunnel[tunnelChangeIndex];
        if (cDif == curIndex)
        {
            int oldIndex = tunnelChangeIndex;
            tunnelChangeIndex++;
            int value = dataInf.entryTunnelOdds[oldIndex];
            if (value == 0)
            {
                return false;
            }
            // Random.Range on ints excludes the upper bound, so the roll is 0 to 99 and passes on
            // value + 1 of 100 outcomes: odds 30 succeed on rolls 0 to 30. The cursor has already
            // advanced, so a failed roll never retries this entry. groupId is left untouched
            // whenever false is returned.
            if (Random.Range(0, 100) <= value)
            {
                //通过索引获得对应分组随机隧道值 
                List<int> outGroupId = _randomTunnel[oldIndex];
                groupId = outGroupId[Random.Range(0, outGroupId.Count)];
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 公共设施组改变

    //公共设施组改变
    public bool ChangeCommunalFacilityGroup(HomeInfoPO inf, int curDifficulty, int changeCommunalCount)
    {
        if (curDifficulty > inf.changeCommunalFacilityCount.Count - 1)
        {
            return false;
        }

        int c = changeCommunalCount;

        // 当前长度
        if (c == inf.changeCommunalFacilityCount[curDifficulty])
        {
            return true;
        }

        return false;
    }
    #endregion
    
}
