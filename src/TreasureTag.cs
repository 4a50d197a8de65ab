/// <summary>
/// Treasure kinds; rarer kinds pay more, GOLD one coin.
/// </summary>
public enum TreasureTag
{
	BRONZE,
	SILVER,
	GOLD
}
