public static class TreasureTagExtensions
{
	// The chance to draw the tag or a rarer one: the rarest tag is tried first.
	public static float GetFrequency(this TreasureTag tag)
	{
		switch (tag)
		{
		case TreasureTag.GOLD:
			return 0.1f;
		case TreasureTag.SILVER:
			return 0.3f;
		default:
			return 1f;
		}
	}

	public static Quantity GetQuantity(this TreasureTag tag)
	{
		switch (tag)
		{
		case TreasureTag.GOLD:
			return new Quantity(Currency.COINS, 1);
		case TreasureTag.SILVER:
			return new Quantity(Currency.MONEY, 500);
		default:
			return new Quantity(Currency.MONEY, 100);
		}
	}
}
