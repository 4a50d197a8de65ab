/*
 * Keeps noticed ids in a set, so marking an id twice stores it once and unmarking an unknown id
 * does nothing.
 */
using System.Collections.Generic;

// The market's saved state.
public class MarketEntity
{
	private readonly HashSet<string> m_Noticed = new HashSet<string>();

	public bool IsNoticed(string id)
	{
		return m_Noticed.Contains(id);
	}

	public void SetNoticed(string id, bool noticed)
	{
		if (noticed)
			m_Noticed.Add(id);
		else
			m_Noticed.Remove(id);
	}
}
