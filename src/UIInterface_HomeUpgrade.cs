/*
 * HomeUpgrade screen interface. InitOnAwake sets FUIInterfaceId.HomeUpgrade, and ReStart and
 * ReAwake do nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_HomeUpgrade : FUIInterfaceBase
{

    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.HomeUpgrade;
    }

    public override void ReStart()
    {
        
    }

    public override void ReAwake()
    {
    }
}
