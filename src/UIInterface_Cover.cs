/*
 * Cover screen interface. InitOnAwake only sets FUIInterfaceId.Cover, and the restart and reawake
 * hooks do nothing.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_Cover : FUIInterfaceBase
{
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.Cover;
	}

    public override void ReStart ()
    {
        
        
    }

    public override void ReAwake ()
    {
    }

}
