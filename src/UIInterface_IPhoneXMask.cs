/*
 * IPhoneXMask interface. InitOnAwake only sets FUIInterfaceId.IPhoneXMask, and the other overrides
 * are empty.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_IPhoneXMask : FUIInterfaceBase
{
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.IPhoneXMask;
	}

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }

}
