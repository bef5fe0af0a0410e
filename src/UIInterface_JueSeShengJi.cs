/*
 * JueSeShengJi screen interface. InitOnAwake sets FUIInterfaceId.JueSeShengJi, and ReStart and
 * ReAwake do nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_JueSeShengJi : FUIInterfaceBase
{

    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.JueSeShengJi;

    }

    public override void ReStart()
    {

    }

    public override void ReAwake()
    {
    }
}
