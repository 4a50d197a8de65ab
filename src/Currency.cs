/// <summary>
/// Currencies; each name, lower-cased, forms a storage key after currency_.
/// </summary>
public enum Currency
{
	MONEY,
	GARDEREN_POINTS,
	HAPPINESS,
	COINS
}
