using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grants award rows. A currency award adds value2 of the Currency value1, boxes and eggs to the egg
/// queue as a run's pickups; any other award unlocks the hero whose id is value1. Currency is not
/// saved here: callers save once after granting.
/// </summary>
public class AwardManager : SingletonManagerBase<AwardManager>
{
	public void Award(List<int> awardIds)
	{
		for (int i = 0; i < awardIds.Count; i++)
		{
			Award(awardIds[i]);
		}
	}

	public void Award(int awardId)
	{
		AwardInfoPO po = PropertyManager.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
		if (po == null)
		{
			Debug.LogError("未找到奖励ID:" + awardId);
			return;
		}
		Award(po);
	}

	public void Award(AwardInfoPO po)
	{
		UserDataManager user = UserDataManager.GetInstance();
		if (po.type == AwardType.Currency)
		{
			Currency currency = (Currency)po.value1;
			if (currency >= Currency.TreasureBox)
			{
				for (int i = 0; i < po.value2; i++)
				{
					user.AddBoxCurrency(currency);
				}
			}
			else
			{
				user.AddCurrency(currency, po.value2, false);
			}
		}
		else
		{
			user.GetPlayer(po.value1).isLock = false;
			user.SavePlayerUpgrade();
		}
	}
}
