/// <summary>
/// An amount of one currency; the currency is fixed, the amount changeable.
/// </summary>
public class Quantity
{
	public Quantity(Currency currency, int amount)
	{
		Currency = currency;
		Amount = amount;
	}

	public Currency Currency { get; private set; }

	public int Amount { get; set; }
}
