/*
 * Uses the base group's distance rule, but coins spawn only while IsFlaCreateGold is true, so they
 * are created without the fly-in move.
 */
using syvotia;
using UnityEngine;

public class TerrainFlyCurrencyGroup : TerrainCurrencyGroupV2 {

    protected override bool IsCreate(SpawnGroupData obj) {
        if (!_playController.IsFlaCreateGold) {
            return false;
        }
        Vector3 playerPos = GameManager.GetEnemyPos();
        var thisZpos = _thisTransform.position.z + obj.offsetPos.z;
        if (thisZpos < playerPos.z - 5.0f) {
            return true;
        }
        return false;
    }
}
