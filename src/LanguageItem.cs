/*
 * Shows one language or country entry: a flag image, a localized name and a selector image whose
 * visibility follows Selected. Child components are looked up lazily on first access. Init fills
 * in the flag sprite and the text key from either a CountryCode or a Language value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageItem : MonoBehaviour
{
	/// <summary>
	/// Indices into GetComponentsInChildren&lt;Image&gt;(true), which includes this object's own
	/// Image, so the selector must come before the flag in that order.
	/// </summary>
	private const int IMAGE_COUNTRY = 1;
	private const int IMAGE_SELECTOR = 0;

	private Image m_SelectorImage;
	private Image m_LanguageImage;
	private Button m_Button;
	private LocalizedText m_LanguageText;

	private bool m_Selected;

	public Image SelectorImage
	{
		get { return m_SelectorImage ?? (m_SelectorImage = GetComponentsInChildren<Image>(true)[IMAGE_SELECTOR]); }
	}

	public Image LanguageImage
	{
		get { return m_LanguageImage ?? (m_LanguageImage = GetComponentsInChildren<Image>(true)[IMAGE_COUNTRY]); }
	}

	public Button Button
	{
		get { return m_Button ?? (m_Button = GetComponentInChildren<Button>(true)); }
	}

	public LocalizedText LanguageText
	{
		get { return m_LanguageText ?? (m_LanguageText = GetComponentInChildren<LocalizedText>()); }
	}

	public bool Selected
	{
		get { return m_Selected; }
		set
		{
			m_Selected = value;
			SelectorImage.SetVisible(value);
		}
	}

	public void Init(CountryCode country, bool selected = false, bool showText = true)
	{
		// Country entries use the default flag sprite; only the text key depends on the country,
		// and GB maps to a fixed en_gb key.
		LanguageImage.sprite = SpriteLoader.GetInstance().TryGetSprite("Textures/UI/Flags/ui_flag_default");

		if (country == CountryCode.GB)
		{
			LanguageText.Key = "ui_country_en_gb";
		}
		else
		{
			LanguageText.Key = "ui_country_" + country.ToString().ToLower();
		}

		Selected = selected;
	}

	public void Init(Language language, bool selected = false, bool showText = true)
	{
        string code;

        // The Swiss variants reuse the flag of their base language code, so IT_CH loads
        // ui_flag_it; any other value uses its own lowercased name.
        switch (language)
        {
            case Language.CH: code = "de"; break;
            case Language.IT_CH: code = "it"; break;
            case Language.FR_CH: code = "fr"; break;
            default: code = language.ToString().ToLower(); break;
        }

        LanguageImage.sprite = SpriteLoader.GetInstance().TryGetSprite("Textures/UI/Flags/ui_flag_" + code);

		// Move away if we use different image than flag
		if (LanguageText != null) LanguageText.SetVisible(showText);

		if (showText && LanguageText != null) LanguageText.Key = "ui_country_" + language.ToString().ToLower();

		Selected = selected;
	}
}
