/// <summary>
/// Payload of the in-game "currency added" popup: which currency, how much, and whether the store
/// was full.
/// </summary>
public struct AddCurrencyPropEventData
{
	public Currency currency;
	public int addCount;
	public bool isFull;
}
