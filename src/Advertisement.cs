/// <summary>
/// An element that remembers the product group last chosen for it.
/// </summary>
public class Advertisement : Element
{
	public ProductGroup LastSelectedProductGroup { get; set; }
}
