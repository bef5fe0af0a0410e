/*
 * Loading screen interface. InitOnAwake sets FUIInterfaceId.Loading, and the restart and reawake
 * hooks are empty.
 */
using UnityEngine;
using game;
using Solrelia;

public class UIInterface_Loading : FUIInterfaceBase
{
    

    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.Loading;
    }

    public override void ReStart()
    {

    }

    public override void ReAwake()
    {
    }
}
