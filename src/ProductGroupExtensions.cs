public static class ProductGroupExtensions
{
	// A shelf with a package price is filled up with the group's packages instead of money.
	public static bool HasPackageCurrency(this ProductGroup group, Shelf shelf)
	{
		return shelf.GetPackageFillUpPrice() > 0;
	}

	// The packages of a product that the player holds.
	public static int GetPackageCount(this ProductGroup group, int index)
	{
		return Options.GetInstance().GetInt("packages_" + group.ToString().ToLower() + "_" + index);
	}
}
