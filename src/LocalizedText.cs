/*
 * A Text whose content is looked up from LanguageManager by Key. It is refreshed whenever Key,
 * UseUpper or the current language changes, and uppercasing is skipped for the languages in
 * m_UpperBlackList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : Text
{
	[SerializeField] private bool m_UseUpper;

	[HideInInspector, SerializeField] private string m_Key = string.Empty;
	private readonly List<Language> m_UpperBlackList = new List<Language> {Language.EL, Language.RO};

	public string Key
	{
		get { return m_Key;}
		set
		{
			m_Key = value;
			Invalidate();
		}
	}

	public bool UseUpper
	{
		get { return m_UseUpper; }
		set
		{
			m_UseUpper = value;
			Invalidate();
		}
	}

	protected override void Start()
	{
		base.Start();
		LanguageManager.GetInstance().OnLanguageChangedEvent += OnLanguageChangedEvent;
		Invalidate();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	    LanguageManager.GetInstance().OnLanguageChangedEvent -= OnLanguageChangedEvent;
	}

	private void OnLanguageChangedEvent(Language prevlanguage, Language language)
	{
		Invalidate();
	}

	/// <summary>
	/// With a null or empty key the current text is left untouched, so text set directly still
	/// shows.
	/// </summary>
	public void Invalidate()
	{
		if (!string.IsNullOrEmpty(m_Key))
		{
			text = LanguageManager.GetInstance().GetString(m_Key);

			if (UseUpper && !m_UpperBlackList.Contains(LanguageManager.GetInstance().Language)) text = text.ToUpper();
		}
	}
}
