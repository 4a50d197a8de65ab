/*
 * Checks three things: that LocalizedText re-renders when the language changes and stops once
 * destroyed, that LanguageItem shows a flag, a name and a selection for languages and countries,
 * and that every language resolves each key the code asks for.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : SceneTest
{
	[Fact]
	public void LocalizedTextFollowsTheLanguageUntilDestroyed()
	{
		LocalizedText title = new GameObject("Title").AddComponent<LocalizedText>();
		// With UseUpper the translation is shown in capitals, e.g. "DEUTSCH" under DE.
		title.UseUpper = true;
		title.Key = "ui_country_de";
		LocalizedText plain = new GameObject("Plain").AddComponent<LocalizedText>();
		plain.text = "as written";
		// An empty key leaves the text as it was set, as the check at 497 shows.
		plain.Key = string.Empty;
		// One tick runs Start on both texts before any language is switched.
		Engine.Tick();

		LanguageManager.GetInstance().Language = Language.DE;
		Assert.Equal("DEUTSCH", title.text);
		LanguageManager.GetInstance().Language = Language.EL;
		Assert.Equal("Γερμανικά", title.text);
		Assert.Equal("as written", plain.text);

		// Once the title is destroyed, switching to EN leaves its last Greek text in place.
		UnityEngine.Object.Destroy(title.gameObject);
		LanguageManager.GetInstance().Language = Language.EN;
		Assert.Equal("Γερμανικά", title.text);
	}

	[Fact]
	public void LanguageItemShowsFlagNameAndSelection()
	{
		LanguageItem item = new GameObject("LanguageItem").AddComponent<LanguageItem>();
		Image selector = Program.Add<Image>("Selector", item);
		Image flag = Program.Add<Image>("Flag", item);
		Program.Add<LocalizedText>("Name", item);

		item.Init(Language.IT_CH, true);
		Assert.Equal("ui_flag_it", flag.sprite.name);
		Assert.Equal("Italian (Switzerland)", item.LanguageText.text);
		Assert.True(selector.gameObject.activeSelf);

		// The country overload gives GB the default flag and clears the selection.
		item.Init(CountryCode.GB);
		Assert.Equal("ui_flag_default", flag.sprite.name);
		Assert.Equal("United Kingdom", item.LanguageText.text);
		Assert.False(selector.gameObject.activeSelf);

		// With the third argument false, the name text is hidden.
		item.Init(Language.FR_CH, false, false);
		Assert.Equal("ui_flag_fr", flag.sprite.name);
		Assert.False(item.LanguageText.gameObject.activeSelf);
	}

	[Fact]
	public void EveryLanguageHasEveryKeyTheCodeAsksFor()
	{
		// The keys are the fixed pager keys plus "ui_country_" and each lower-cased CountryCode
		// name except GB, which has ui_country_en_gb, and each Language name, e.g. IT_CH becomes
		// "ui_country_it_ch".
		string[] keys = new[] { "ui_product_pager_header", "ui_product_pager_description", "ui_product_pager_btn_enabled", "ui_product_pager_btn_disabled", "ui_country_en_gb" }
			.Concat(Enum.GetNames(typeof(CountryCode)).Where(c => c != "GB").Concat(Enum.GetNames(typeof(Language))).Select(c => "ui_country_" + c.ToLower()))
			.ToArray();
		LanguageManager manager = LanguageManager.GetInstance();

		foreach (Language language in Enum.GetValues(typeof(Language)))
		{
			manager.Language = language;
			foreach (string key in keys)
				Assert.NotEqual(key, manager.GetString(key));
			Assert.Contains("{0}", manager.GetString("ui_product_pager_btn_disabled"));
		}
		Assert.Equal("no_such_key", manager.GetString("no_such_key"));
	}
}
