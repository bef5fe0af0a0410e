/*
 * EggUI screen interface. InitOnAwake sets FUIInterfaceId.EggUI, and the other two hooks are
 * empty.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_EggUI : FUIInterfaceBase
{
	
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.EggUI;
	}

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }

}
