/*
 * TreasureChest screen interface. InitOnAwake sets FUIInterfaceId.TreasureChest, and ReStart and
 * ReAwake are empty.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_TreasureChest : FUIInterfaceBase
{
	
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.TreasureChest;
    }

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }

}
