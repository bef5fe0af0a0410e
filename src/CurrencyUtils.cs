// 文件功能描述 : 金币组管理模块

using UnityEngine;

/// <summary>
/// 货币工具类
/// </summary>
public class CurrencyUtils : MonoBehaviour
{
    /// <summary>
    /// Pool id passed to TerrainObjectPool.Spawn on every Create. The returned object then gets a
    /// TerrainGoldObject component.
    /// </summary>
    protected const int OBJECT_ID_GOLD = 4;

    #region flag param

    //无状态 （隐藏的）
    public const int STATE_NULL = 0;
    //创建状态
    public const int STATE_CREATE = 1;
    //释放状态
    public const int STATE_RELEASE = 2;

    #endregion

    
    //组单位状态 info
    public int state = STATE_NULL;
    //每组id
    public int groupId = 0;

    //父层级
    private Transform _parent;
    private Transform _thisTransform;

    //货币地形对象
    private TerrainGoldObject _tObj = null;

    public Transform ThisTransform
    {
        get { return _thisTransform; }
    }


    void Awake()
    {
        // Cached so Create can place the spawned object as a sibling of this marker.
        _parent = this.transform.parent;
        _thisTransform = this.transform;
    }

    /// <summary>
    /// 生成单个金币对象
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="isCreateMove">是否是从怪物背后生成</param>
    public void Create(int groupId , bool isCreateMove)
    {
        // Create acts only from STATE_NULL. A second call before Release does nothing, so a marker
        // drives one spawned object at a time.
        if(state == STATE_NULL)
        {
            state = STATE_CREATE;
            TerrainObjectPO po = null;

            // po is filled by Spawn through ref and handed to the component with SetPo.
            Transform tran = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(OBJECT_ID_GOLD, ref po);
            _tObj = BXMonoUtil.GetOrAddComponent<TerrainGoldObject>(tran.gameObject);
            _tObj.SetPo(po);

            tran.SetParent(_parent);
            // Copied after SetParent, so the marker's local pose matches only because both share
            // _parent.
            tran.localPosition = _thisTransform.localPosition;
            tran.localRotation = _thisTransform.localRotation;

            _tObj.initlocalPostion = tran.localPosition;

            _tObj.SaveOriginPos();
            _tObj.CallThisStartDelegate();

            _tObj.InitReady(groupId , isCreateMove);
            
        }
    }

    public void Release()
    {
        if(state == STATE_CREATE)
        {
            // The object's own release delegate handles cleanup. Resetting to STATE_NULL lets
            // Create run again.
            _tObj.CallThisReleaseDelegate();
            state = STATE_NULL;
        }
    }

    public void CallDieFromAmongDelegate(float min,float max)
    {
        // Forwarded only while an object is created.
        if (state == STATE_CREATE)
        {
            _tObj.CallDieFromAmongDelegate(min,max);
        }
    }
}
