/// <summary>
/// Languages; each name is looked up as a column header of the strings table.
/// </summary>
public enum Language
{
	DE,
	EN,
	CH,
	IT_CH,
	FR_CH,
	EL,
	RO
}
