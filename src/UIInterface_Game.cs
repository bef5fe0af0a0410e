/*
 * Game screen interface. InitOnAwake sets FUIInterfaceId.Game, and ReStart and ReAwake do nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_Game : FUIInterfaceBase
{
	
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.Game;
	}

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }
}
