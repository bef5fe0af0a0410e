using UnityEngine;

/// <summary>
/// Pays consume rows from the player's currencies. A row's value1 is the Currency and value2 the
/// amount. With isConsume false it only checks that the balance covers the amount.
/// </summary>
public class ConsumeManager : SingletonManagerBase<ConsumeManager>
{
	public ConsumeInfoPO GetConsume(int consumeId)
	{
		return PropertyManager.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consumeId);
	}

	public bool Consume(int consumeId, bool isConsume = true, bool isSave = true)
	{
		ConsumeInfoPO po = GetConsume(consumeId);
		if (po == null)
		{
			Debug.LogError("未找到消费ID:" + consumeId);
			return false;
		}
		return Consume(po, isConsume, isSave);
	}

	public bool Consume(ConsumeInfoPO po, bool isConsume = true, bool isSave = true)
	{
		return Consume((Currency)po.value1, po.value2, isConsume, isSave);
	}

	/// <summary>
	/// Refused, with nothing taken, when the balance is below count.
	/// </summary>
	public bool Consume(Currency type, long count, bool isConsume = true, bool isSave = true)
	{
		UserDataManager user = UserDataManager.GetInstance();
		if (user.GetCurrency(type) < count)
		{
			return false;
		}
		if (isConsume)
		{
			user.SubCurrency(type, count, isSave);
		}
		return true;
	}
}
