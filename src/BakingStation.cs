public class BakingStation : Element
{
	// The money that bakes each product, by content index.
	public int[] BakingPrices;

	public int GetBakingPrice(int index)
	{
		return BakingPrices[index - 1];
	}
}
