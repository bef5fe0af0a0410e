/*
 * Result screen interface. InitOnAwake sets FUIInterfaceId.Result, and both other hooks do
 * nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_Result : FUIInterfaceBase
{
    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.Result;
    }

    public override void ReStart()
    {

    }

    public override void ReAwake()
    {
    }

}
