/// <summary>
/// Game-wide flags and one Market created with the manager; CampaignIndex starts at 1.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public static readonly bool DEBUG_BUILD = false;

	private readonly Market m_Market = new Market();

	public bool UseCodeHunter { get; set; }

	public int CampaignIndex { get; set; } = 1;

	public Market Market
	{
		get { return m_Market; }
	}
}
