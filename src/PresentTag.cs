/// <summary>
/// Declares a single tag, NONE, and no others.
/// </summary>
public enum PresentTag
{
	NONE
}
