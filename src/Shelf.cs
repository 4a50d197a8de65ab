public class Shelf : Element
{
	// The money that fills up each product of the shelf, by content index.
	public int[] FillUpValues;

	public int PackageFillUpPrice;

	public ProductGroup Type { get; set; }

	public int GetFillUpValue(int index)
	{
		return FillUpValues[index - 1];
	}

	public int GetPackageFillUpPrice()
	{
		return PackageFillUpPrice;
	}
}
