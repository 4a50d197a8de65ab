/// <summary>
/// Product groups; keys and sprite paths use the lower-cased name.
/// </summary>
public enum ProductGroup
{
	BACKERY,
	FRUITS,
	DRINKS,
	CAMPAIGN
}
