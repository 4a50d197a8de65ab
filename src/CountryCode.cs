/// <summary>
/// Country codes, kept on the language manager apart from the language.
/// </summary>
public enum CountryCode
{
	GB,
	IE,
	AT,
	CH
}
