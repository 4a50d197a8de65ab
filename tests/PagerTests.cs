/*
 * Builds a product pager from Program's helpers and checks its product buttons, coin and bonus
 * display, its button events and its country flag. A second test checks that code-hunter buttons
 * come before the products when that mode is on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PagerTests : SceneTest
{
	/// <summary>
	/// Collects the ints that the pager raises through OnClickEvent.
	/// </summary>
	private readonly List<int> m_OwnerClicks = new List<int>();

	/// <summary>
	/// Calls Init, the country button, the product buttons and the content in that order, then runs
	/// five ticks so Start and coroutines settle. It needs at least three products, because
	/// products[2] is read.
	/// </summary>
	private UIProductPager Show(UIProductPager pager, List<EANEntity> products)
	{
		pager.OnClickEvent += m_OwnerClicks.Add;
		pager.Init();
		pager.InitCountryButton();
		pager.InitButtons(products);
		// Only the second product is marked scanned, so pager[1] is Disabled, its icon is at half
		// alpha and it shows the success icon.
		pager.UpdateContent(products, new Dictionary<EANEntity, bool> { { products[0], false }, { products[1], true }, { products[2], false } });
		Engine.Tick(5);
		return pager;
	}

	[Fact]
	public void PagerShowsProductsCoinsAndAnswersItsButtons()
	{
		// Clearing the wallet makes the coin count start at "0" and the bonus ask for "1 more
		// coin".
		CashManager.GetInstance().Clear();
		List<EANEntity> products = Program.CreateProducts();
		UIProductPager pager = Show(Program.CreatePager(), products);
		int bonusClicks = 0;
		pager.OnBonusButtonClick += () => bonusClicks++;

		Assert.Equal("Scan products", pager.TextHeader.text);
		Assert.Equal("0", pager.TextCoin.text);
		Assert.False(pager.BonusButton.Button.interactable);
		Assert.Equal("1 more coin", pager.BonusButton.Text.text);
		Assert.Equal("Oat milk", pager[1].Product_Name.text);
		Assert.Equal(5, pager[1].transform.childCount);
		Assert.True(pager[1].Disabled);
		Assert.Equal(0.5f, pager[1].Icon_Product.color.a);
		Assert.True(pager[1].Icon_Success.gameObject.activeSelf && pager[1].Icon_FairBio.gameObject.activeSelf);
		Assert.False(pager[1].Icon_Footer.gameObject.activeSelf || pager[0].Disabled);
		// The indexer gives null past the last button: three products fill indices 0 to 2.
		Assert.Null(pager[3]);

		// After one coin, UpdateAmountScanned makes the bonus collectable and plays the collect
		// sound.
		CashManager.GetInstance().DoTransaction(Currency.COINS, 1);
		pager.UpdateAmountScanned(1);
		Assert.True(pager.BonusButton.Button.interactable);
		Assert.Equal("Collect bonus", pager.BonusButton.Text.text);
		Assert.Equal("1", pager.TextCoin.text);
		Assert.Equal("fx_minigame_end_collect", SoundManager.GetInstance().GetComponent<AudioSource>().clip.name);

		pager[2].GetComponent<Button>().onClick.Invoke();
		pager[2].GetComponent<Button>().onClick.Invoke();
		pager[1].GetComponent<Button>().onClick.Invoke();
		pager.ButtonClose.onClick.Invoke();
		pager.ButtonTut.onClick.Invoke();
		pager.BonusButton.Button.onClick.Invoke();
		Assert.Equal(2, pager.GetComponentInChildren<SnappingScrollbar>().TargetIndexX);
		// Six clicks yield only these three values.
		Assert.Equal(new[] { 2, 1, -1 }, m_OwnerClicks);
		Assert.Equal("ui_slideshow_barcode_scanner", DialogManager.GetInstance().GetComponentInChildren<Image>().sprite.name);
		Assert.Equal(1, bonusClicks);

		pager.UpdateCountryButton(CountryCode.AT);
		Assert.Equal("ui_flag_at", pager.GetComponentsInChildren<Button>().First(b => b.name == "Country_Button").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void CodeHunterButtonsComeFirst()
	{
		// In code-hunter mode, four code-hunter buttons take indices 0 to 3 and the three products
		// follow at 4 to 6.
		GameManager.GetInstance().UseCodeHunter = true;
		UIProductPager pager = Program.CreatePager();
		Sprite[] sprites = Enumerable.Range(1, 4).Select(i => SpriteLoader.GetInstance().TryGetSprite("Textures/UI/ui_code_hunter_" + i)).ToArray();
		// The pager's own product button serves as the prefab.
		SetField(pager, "m_CodeHunterPrefab", pager.GetComponentInChildren<UIProductButton>().gameObject);
		SetField(pager, "m_CodeHunterSprites", sprites.ToList());
		List<EANEntity> products = Program.CreateProducts();

		Show(pager, products);
		Assert.Equal(sprites, Enumerable.Range(0, 4).Select(i => pager[i].Icon_Product.sprite));
		Assert.Equal(products.Select(p => p.Name), Enumerable.Range(4, 3).Select(i => pager[i].Product_Name.text));
		Assert.Null(pager[7]);
	}
}
