using System.Collections.Generic;

/// <summary>
/// 成长礼包管理器
/// </summary>
public class GrowGiftManager : SingletonManagerBase<GrowGiftManager>
{
	private List<GrowGiftPO> _gifts = new List<GrowGiftPO>();

	/// <summary>
	/// Loads the grow gift table; a second call reloads it instead of adding the rows twice.
	/// </summary>
	public void Create()
	{
		_gifts.Clear();
		foreach (GrowGiftPO po in SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeDic<GrowGiftPO>().Values)
		{
			_gifts.Add(po);
		}
	}
}
