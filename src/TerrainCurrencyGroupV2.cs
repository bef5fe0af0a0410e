/*
 * Places a group's coins one at a time as the run reaches them. On awake it turns every
 * CurrencyUtils under the Offset children into a SpawnGroupData slot and hides the Offset
 * template. On each frame OnUpdate asks IsCreate about the next slot and creates it when allowed.
 * Release and die calls are forwarded to every slot.
 */
using syvotia;
using System.Collections.Generic;
using UnityEngine;

public class TerrainCurrencyGroupV2 : TerrainObject {

    Coroutine createrCoroutine;

    protected List<List<SpawnGroupData>> goldAnimationList = new List<List<SpawnGroupData>>();
    protected List<SpawnGroupData> goldAll = new List<SpawnGroupData>();

    protected override void OnAwakeThis() {
        Transform offset = _thisTransform.Find("Offset");
        // Each child of Offset is one group, and its index becomes the group id of the coins under
        // it; the coin turns that id into its spin angle.
        for (int i = 0; i < offset.childCount; i++) {
            Transform child = offset.GetChild(i);
            List<CurrencyUtils> cus = new List<CurrencyUtils>();
            // Passing true includes inactive children.
            child.GetComponentsInChildren(true, cus);
            List<SpawnGroupData> listTemp = new List<SpawnGroupData>();
            for (int j = 0; j < cus.Count; j++) {
                CurrencyUtils cu = cus[j];
                // The slot offset is the sum of the coin's, its parent's and its grandparent's
                // local positions; for example (0,0,1) + (0,1,0) + (0,0,10) gives (0,1,11).
                Vector3 offsetPos = cu.transform.localPosition + cu.transform.parent.localPosition + cu.transform.parent.parent.localPosition;

                SpawnGroupData sgd = new SpawnGroupData();
                sgd.groupId = i;
                sgd.offsetPos = offsetPos;
                goldAll.Add(sgd);
            }
            goldAnimationList.Add(listTemp);

            offset.gameObject.SetActive(false);
        }
    }

    public override void CallThisStartDelegate() {
        base.CallThisStartDelegate();
        _isThisStart = true;
        _cretaeIndex = 0;
    }

    public override void CallThisReleaseDelegate() {
        _isThisStart = false;
        // Resetting the index lets the next start create every slot again from the first one.
        _cretaeIndex = 0;
        if (createrCoroutine != null) {
            StopCoroutine(createrCoroutine);
        }
        createrCoroutine = null;
        Release();
        base.CallThisReleaseDelegate();
    }
    protected PlayerController _playController;
    bool _isThisStart = false;
    int _cretaeIndex = 0;
    protected override void OnUpdate() {
        // At most one slot is created per frame, in goldAll order, and if the next slot is not
        // ready, the later ones wait too.
        if (_cretaeIndex < goldAll.Count) {
            SpawnGroupData sgd = goldAll[_cretaeIndex];
            _playController = SingletonManagerBase<PlayerManager>.GetInstance().GetPlayerCtrl();
            if (IsCreate(sgd)) {
                // In this class IsCreate passes only while IsFlaCreateGold is false, so the coin
                // is created with its fly-in move.
                sgd.Create(!_playController.IsFlaCreateGold,transform);
                _cretaeIndex++;
            }
        }
    }
    /// <summary>
    /// For example, a group z of 100 plus an offset z of 3 gives 103. With GameManager.GetEnemyPos
    /// at z 110 the limit is 105, so the coin is created.
    /// </summary>
    protected virtual bool IsCreate(SpawnGroupData obj) {
        if (_playController.IsFlaCreateGold) {
            return false;
        }
        Vector3 playerPos = GameManager.GetEnemyPos();
        var thisZpos = _thisTransform.position.z + obj.offsetPos.z;
        if (thisZpos < playerPos.z - 5.0f) {
            return true;
        }
        return false;
    }

    private void Release() {
        for (int i = 0; i < goldAll.Count; i++) {
            SpawnGroupData cu = goldAll[i];
            cu.Release();
        }
    }

    public override void CallDieFromAmongDelegate(float min, float max) {
        for (int i = 0; i < goldAll.Count; i++) {
            SpawnGroupData cu = goldAll[i];
            cu.CallDieFromAmongDelegate(min, max);
        }
        base.CallDieFromAmongDelegate(min, max);
    }
}
