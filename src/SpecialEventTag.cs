/// <summary>
/// Special event tags; the treasure hunt is the only one.
/// </summary>
public enum SpecialEventTag
{
	TREASURE_HUNT
}
