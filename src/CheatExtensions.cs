/// <summary>
/// Maps each Cheat to the argument strings that cheat accepts, through an extension method on the
/// enum. Some entries join a subcommand with a value, such as "market 1" or "claimed true", so one
/// string may hold several words. Cheats that share a case share the same list, and any cheat
/// without a case gets an empty array. A new array is built on every call, so a caller may change
/// the result without affecting later calls.
/// </summary>
public static class CheatExtensions
{
	public static string[] GetKeywords(this Cheat cheat)
	{
		switch (cheat)
		{
		// These four cheats take only the on and off switches.
		case Cheat.INFO:
		case Cheat.MUSIC:
		case Cheat.HELP:
		case Cheat.TUTORIAL:
			return new string[]
			{
				"on",
				"off"
			};
		case Cheat.DEMO:
			return new string[]
			{
				"market",
				"market 1",
				"market 2",
				"market 3",
				"market 4",
				"market 5"
			};
		case Cheat.RELOAD:
			return new string[]
			{
				"all",
				"all true"
			};
		case Cheat.CASH:
			return new string[]
			{
				"all",
				"upgrade",
				"boni",
				"booster",
				"packages"
			};
		case Cheat.BOOSTER:
			return new string[]
			{
				"1",
				"2",
				"3"
			};
		case Cheat.HAPPINESS:
			return new string[]
			{
				"0",
				"100"
			};
		case Cheat.GIFT:
			return new string[]
			{
				"small",
				"medium",
				"large"
			};
		case Cheat.DAILY:
			return new string[]
			{
				"next",
				"reset",
				"day 5",
				"day 10",
				"claimed true",
				"claimed false"
			};
		case Cheat.UPGRADE:
			return new string[]
			{
				"market",
				"all",
				"shelves",
				"checkout",
				"parking",
				"cartstation",
				"staffroom",
				"supplier"
			};
		case Cheat.PROFILE:
			return new string[]
			{
				"reset"
			};
		case Cheat.CHECKOUT:
			return new string[]
			{
				"clear",
				"fill",
				"capacity"
			};
		case Cheat.SHELF:
			return new string[]
			{
				"clear",
				"fill",
				"health",
				"upgrade",
				"downgrade"
			};
		case Cheat.RUBBISH:
			return new string[]
			{
				"clear"
			};
		case Cheat.CUSTOMER:
			return new string[]
			{
				"spawn",
				"remove",
				"assist",
				"happiness",
				"impulse"
			};
		case Cheat.STAFF:
			return new string[]
			{
				"spawn",
				"remove"
			};
		case Cheat.COMPACTOR:
			return new string[]
			{
				"clear",
				"fill 100",
				"fill 50"
			};
		case Cheat.QUEST:
			return new string[]
			{
				"new current",
				"new daily",
				"trigger current",
				"trigger daily"
			};
		case Cheat.TROPHY:
			return new string[]
			{
				"all",
				"reset",
				"1"
			};
		case Cheat.EVENT:
			return new string[]
			{
				"start",
				"end",
				"timer"
			};
		case Cheat.SEASON:
			return new string[]
			{
				"summer",
				"winter"
			};
		case Cheat.SPEED:
			return new string[]
			{
				"10",
				"1",
				"0"
			};
		case Cheat.SAVE:
			return new string[]
			{
				"auto"
			};
		case Cheat.LANGUAGE:
			return new string[]
			{
				"DE",
				"EN"
			};
		case Cheat.EASTEREGG:
			return new string[]
			{
				"0"
			};
		case Cheat.CAMPAIGN:
			return new string[]
			{
				"1",
				"2",
				"3",
				"4"
			};
		// An empty array rather than null, so callers can iterate or check Length without a null
		// test.
		default:
			return new string[0];
		}
	}
}
