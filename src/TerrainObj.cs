/*
 * Groups the terrain objects that belong to one terrain piece, keyed by their uid, and broadcasts
 * release and death calls to them. Children register and unregister themselves through
 * TerrainObject.RootObj. Each broadcast first copies the children into releaseTemp, because a
 * child that releases sets RootObj to null and so removes itself from _childDic during the loop.
 * The two release methods are coroutines that handle one child per frame, while the death methods
 * reach all children in a single call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class TerrainObj : DynamicScriptBase
{
    public long terrainId;
    public int groupId;
    TerrainAIRoot aiRoot;
    /// <summary>
    /// 地形物件列表
    /// </summary>
    private Dictionary<long, TerrainObject> _childDic = new Dictionary<long, TerrainObject>();
    public Dictionary<long, TerrainObject> ChildDic
    {
        get
        {
            return _childDic;
        }
    }

    public void AddChild(long key, TerrainObject obj)
    {
        // Dictionary.Add throws on a repeated key, so each child uid must be unique within this
        // root.
        _childDic.Add(key, obj);
    }

    public void RemoveChild(long key)
    {
        _childDic.Remove(key);
    }

    public long TerrainId
    {
        get
        {
            return terrainId;
        }
        set
        {
            terrainId = value;
        }
    }

    List<TerrainObject> releaseTemp = new List<TerrainObject>();

    protected override void BindingCompent(DllManager dllManager)
    {
        base.BindingCompent(dllManager);
    }

    protected override void AwakeBase()
    {

    }

    public IEnumerator CallReleaseModel()
    {
        foreach (TerrainObject obj in _childDic.Values)
        {
            releaseTemp.Add(obj);
        }
        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllReleaseModelDelegate();
            // Yielding after each child spreads the release work over as many frames as there are
            // children.
            yield return 0;
        }

        releaseTemp.Clear();
    }

    public IEnumerator CallAllReleaseDelegate()
    {
        foreach (TerrainObject obj in _childDic.Values)
        {
            releaseTemp.Add(obj);
        }
        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllReleaseDelegate();
            yield return 0;
        }

        releaseTemp.Clear();
    }

    /// <summary>
    /// min and max are offsets from the player's z; each child decides for itself whether it lies
    /// in that window.
    /// </summary>
    public void CallDieFromAmongDelegate(float min, float max)
    {
        foreach (TerrainObject obj in _childDic.Values)
        {
            releaseTemp.Add(obj);
        }
        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallDieFromAmongDelegate(min, max);
        }
        releaseTemp.Clear();
    }

    public void CallDieTunnelAllFromAmongDelegate(float min, float max)
    {
        foreach (TerrainObject obj in _childDic.Values)
        {
            releaseTemp.Add(obj);
        }
        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallDieAllFromAmongDelegate(min, max);
        }
        releaseTemp.Clear();
    }

    public void CallDieBurrow()
    {
        foreach (TerrainObject obj in _childDic.Values)
        {
            releaseTemp.Add(obj);
        }
        for (int i = 0; i < releaseTemp.Count; i++)
        {
            releaseTemp[i].CallAllDieBurrowDelegate();
        }
        releaseTemp.Clear();
    }

    public void SetTerrainAIRoot(TerrainAIRoot ai)
    {
        aiRoot = ai;
    }

    public TerrainAIRoot FindAIRoot()
    {
        return aiRoot;
    }
}
