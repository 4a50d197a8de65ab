/// <summary>
/// Wraps one MarketEntity, created with the market and never replaced.
/// </summary>
public class Market
{
	private readonly MarketEntity m_Entity = new MarketEntity();

	public MarketEntity Entity
	{
		get { return m_Entity; }
	}
}
