/*
 * TreasureChest_dakai interface. InitOnAwake only sets FUIInterfaceId.TreasureChest_dakai, and the
 * restart and reawake overrides do nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_TreasureChest_dakai : FUIInterfaceBase
{
    
    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.TreasureChest_dakai;
        
    }

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }
}
