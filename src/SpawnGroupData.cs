/*
 * Holds one coin slot of a currency group: its group id, its offset from the group, and a NULL or
 * CREATE state. Create spawns a pooled coin only from NULL, and Release returns the slot to NULL,
 * so a repeat call in the same state does nothing.
 */
using syvotia;
using UnityEngine;

public class SpawnGroupData {
    public int groupId;
    public Vector3 offsetPos;
    protected const int OBJECT_ID_GOLD = 4;
    public const int STATE_NULL = 0;
    public const int STATE_CREATE = 1;
    public const int STATE_RELEASE = 2;
    private TerrainGoldObject _tObj;
    public int state;

    /// <summary>
    /// The order matters here. The coin is parented before its local position is set, so offsetPos
    /// is relative to the parent, and that position is saved as the coin's rest point before
    /// InitReady reads it.
    /// </summary>
    public void Create(bool isCreateMove, Transform parent) {
        if (state == STATE_NULL) {
            state = STATE_CREATE;
            TerrainObjectPO po = null;
            Transform goldTf = SingletonManagerBase<TerrainObjectPool>.GetInstance().Spawn(OBJECT_ID_GOLD, ref po);
            _tObj = BXMonoUtil.GetOrAddComponent<TerrainGoldObject>(goldTf.gameObject);
            _tObj.SetPo(po);
            goldTf.SetParent(parent);
            goldTf.localPosition = offsetPos;
            goldTf.localRotation = parent.localRotation;
            _tObj.initlocalPostion = goldTf.localPosition;
            // This back reference lets the coin release itself through Release, which puts the
            // slot back to NULL.
            _tObj.currencyUtils = this;
            _tObj.SaveOriginPos();
            _tObj.CallThisStartDelegate();
            _tObj.InitReady(groupId, isCreateMove);
        }
    }

    public void Release() {
        if (state == STATE_CREATE) {
            _tObj.CallThisReleaseDelegate();
            state = STATE_NULL;
        }
    }

    public void CallDieFromAmongDelegate(float min, float max) {
        if (state == STATE_CREATE) {
            _tObj.CallDieFromAmongDelegate(min, max);
        }
    }
}
