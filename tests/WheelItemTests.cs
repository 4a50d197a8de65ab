/*
 * Builds a wheel item with an icon, a price tag and a background, then checks how a shelf is shown
 * on it: icon, price and price colour against the wallet, the price icon, and a "new" effect that
 * plays once. A second test covers shelves priced in packages.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WheelItemTests : SceneTest
{
	private readonly UIProductWheelItem m_Item;
	private readonly Text m_TagText;
	private readonly Image m_TagIcon;

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh item and a cleared
	/// wallet.
	/// </summary>
	public WheelItemTests()
	{
		CashManager.GetInstance().Clear();
		UIActionWheel wheel = new GameObject("ActionWheel").AddComponent<UIActionWheel>();
		m_Item = Program.Add<UIProductWheelItem>("Item", wheel);
		m_Item.gameObject.AddComponent<Image>();
		m_Item.gameObject.AddComponent<UIButton>();
		Program.Add<Image>("Icon", m_Item);
		m_Item.TagGroup = Program.Add<Image>("TagGroup", m_Item).gameObject;
		m_TagIcon = Program.Add<Image>("PriceIcon", m_Item.TagGroup.transform);
		m_TagText = Program.Add<Text>("Price", m_Item.TagGroup.transform);
		m_Item.Init(CanvasTag.SCREEN, 0, wheel);
	}

	[Fact]
	public void ShelfShowsIconPriceAgainstTheWalletAndIsNewOnce()
	{
		Assert.False(m_Item.HasTag);
		// An empty item uses the "tertiary" background colour.
		Assert.Equal(ResourceManager.GetInstance().GetColor("tertiary"), m_Item.GetComponent<Image>().color);
		Shelf shelf = new GameObject("Shelf").AddComponent<Shelf>();
		shelf.Type = ProductGroup.FRUITS;
		// Content index 1 reads FillUpValues[0]: 300 is within the default 500 money, so the price
		// shows black.
		shelf.FillUpValues = new[] { 300 };

		m_Item.SetItem(shelf);
		Assert.True(m_Item.HasTag);
		Assert.Equal("300", m_TagText.text);
		Assert.Equal(Color.black, m_TagText.color);
		Assert.Equal("ui_icon_pricing_0", m_TagIcon.sprite.name);
		Assert.Equal("ui_product_fruits_1", m_Item.transform.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.True(m_Item.IsNew && m_Item.NewEffect.IsPlaying);

		// 800 exceeds 500, so the price turns "signal_negative", and the new effect stops after
		// its first showing.
		shelf.FillUpValues = new[] { 800 };
		m_Item.NotifyDataSetChanged();
		Assert.Equal("800", m_TagText.text);
		Assert.Equal(ResourceManager.GetInstance().GetColor("signal_negative"), m_TagText.color);
		Assert.False(m_Item.IsNew || m_Item.NewEffect.IsPlaying);
	}

	[Fact]
	public void PackageShelfIsPricedInPackages()
	{
		Shelf shelf = new GameObject("Shelf").AddComponent<Shelf>();
		shelf.Type = ProductGroup.DRINKS;
		// A package price above 0 makes the shelf cost packages: 3 against the 3 held under
		// "packages_drinks_1" is affordable, while 2 held turns the price negative.
		shelf.PackageFillUpPrice = 3;
		Options.GetInstance().SetInt("packages_drinks_1", 3);

		m_Item.SetItem(shelf);
		Assert.Equal("3", m_TagText.text);
		Assert.Equal(Color.black, m_TagText.color);
		Assert.Equal("ui_icon_pricing_2", m_TagIcon.sprite.name);

		Options.GetInstance().SetInt("packages_drinks_1", 2);
		m_Item.NotifyDataSetChanged();
		Assert.Equal(ResourceManager.GetInstance().GetColor("signal_negative"), m_TagText.color);
	}
}
