// 文件功能描述 : 敌人模块根物体

using UnityEngine;
using System.Collections.Generic;

public class TerrainAIRoot : TerrainObject
{
    public List<TerrainObject> _points = new List<TerrainObject>();

    /// <summary>
    /// Empties the point list before the base release so a pooled root starts empty. GetChild
    /// returns this live list.
    /// </summary>
    public override void CallThisReleaseDelegate()
    {
        _points.Clear();
        base.CallThisReleaseDelegate();
    }

    public void AddPoint(TerrainObject obj)
    {
        _points.Add(obj);
    }

    public List<TerrainObject> GetChild()
    {
        return _points;
    }

}
