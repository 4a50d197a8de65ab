/// <summary>
/// The key is currency_ plus the lower-cased name (COINS gives currency_coins). Only MONEY defaults
/// to 500, and only COINS is premium.
/// </summary>
public static class CurrencyExtensions
{
	public static string GetKey(this Currency currency)
	{
		return "currency_" + currency.ToString().ToLower();
	}

	public static int GetDefaultValue(this Currency currency)
	{
		return currency == Currency.MONEY ? 500 : 0;
	}

	public static bool IsPremium(this Currency currency)
	{
		return currency == Currency.COINS;
	}
}
