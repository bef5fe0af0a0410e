/*
 * Home screen interface. InitOnAwake sets FUIInterfaceId.Home, and both restart hooks are empty.
 */
using UnityEngine;
using Solrelia;
using game;

public class UIInterface_Home : FUIInterfaceBase
{
	
	public override void InitOnAwake ()
	{
        _interFaceId = FUIInterfaceId.Home;
    } 

    public override void ReStart ()
    {

    }

    public override void ReAwake()
    {
    }
}
