/*
 * Prefixes debug output with a tag, as in "[JJA] message"; only the static instances in Log exist.
 */
using UnityEngine;

public class Logger
{
	// One logger a developer.
	public static class Log
	{
		public static readonly Logger JJA = new Logger("JJA");
	}

	private readonly string m_Tag;

	private Logger(string tag)
	{
		m_Tag = tag;
	}

	public void PrintDebug(string message)
	{
		Debug.Log("[" + m_Tag + "] " + message);
	}
}
