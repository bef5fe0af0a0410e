/*
 * UIInterface_GouMai registers under FUIInterfaceId.PayTheMall in InitOnAwake, and its ReStart and
 * ReAwake are empty.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_GouMai : FUIInterfaceBase
{

    public override void InitOnAwake()
    {
        _interFaceId = FUIInterfaceId.PayTheMall;
    }

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }

}
