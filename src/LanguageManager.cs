/*
 * Holds the current language and country and looks up texts in the Strings text resource, which is
 * loaded on the first lookup. Setting Language raises the change event with the previous and the
 * new value, even when the two are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LanguageManager : Singleton<LanguageManager>
{
	private const string STRINGS_PATH = "Strings";

	private Language m_Language = Language.EN;
	private string[] m_Columns;
	private Dictionary<string, string[]> m_Strings;

	public delegate void OnLanguageChangedListener(Language prevLanguage, Language language);
	public event OnLanguageChangedListener OnLanguageChangedEvent;

	public CountryCode CountryCode { get; set; }

	public Language Language
	{
		get { return m_Language; }
		set
		{
			Language prevLanguage = m_Language;
			m_Language = value;

			if (OnLanguageChangedEvent != null)
				OnLanguageChangedEvent(prevLanguage, value);
		}
	}

	// A key without a text shows as itself.
	public string GetString(string key)
	{
		if (m_Strings == null)
			LoadStrings();

		string[] texts;
		// The row keeps its key at index 0, like the header row, so column indices line up: with
		// header key;DE;EN and row hello;Hallo;Hello, EN is column 2 and gives Hello.
		return m_Strings.TryGetValue(key, out texts) ? texts[Array.IndexOf(m_Columns, m_Language.ToString())] : key;
	}

	// One row a key, one column a language, separated by ';'; the first row names the columns.
	private void LoadStrings()
	{
		// Blank lines are dropped and a trailing \r is removed, so Windows line ends do not stick
		// to the last column. A repeated key makes ToDictionary throw.
		string[][] rows = Resources.Load<TextAsset>(STRINGS_PATH).text.Split('\n')
			.Where(l => l.Trim().Length > 0)
			.Select(l => l.TrimEnd('\r').Split(';'))
			.ToArray();

		m_Columns = rows[0];
		m_Strings = rows.Skip(1).ToDictionary(r => r[0], r => r);
	}
}
