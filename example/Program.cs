/*
 * Main prepares cash first by clearing the cash manager and adding one coin. It then builds the
 * pager, subscribes the console listeners, and only afterwards initialises the pager in this
 * order: Init, country button, product buttons, content. Five ticks let Start and early Updates
 * run before the two simulated clicks. Sixty more ticks, 1.2 seconds at the 0.02-second frame
 * step, let timed work settle before the texts, the button state and the scroll position are
 * printed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The host's part for the barcode-scanner product pager: it builds in code what the scene and its prefabs would
// hold, runs the player loop, clicks a product button and the bonus button, and prints what the pager shows.
public static class Program
{
	public static void Main()
	{
		CashManager.GetInstance().Clear();
		CashManager.GetInstance().DoTransaction(Currency.COINS, 1);

		UIProductPager pager = CreatePager();
		UIConditionalButton bonus = pager.BonusButton;
		SnappingScrollbar scrollbar = pager.GetComponentInChildren<SnappingScrollbar>();
		pager.OnBonusButtonClick += () => Console.WriteLine("Bonus button clicked");
		pager.OnClickEvent += id => Console.WriteLine("Owner got click " + id);

		List<EANEntity> products = CreateProducts();
		// The keys are the same EANEntity instances as in products; the class does not override
		// equality, so only these references match. Only the oat milk counts as already scanned.
		var scanned = new Dictionary<EANEntity, bool> { { products[0], false }, { products[1], true }, { products[2], false } };

		pager.Init();
		pager.InitCountryButton();
		pager.InitButtons(products);
		pager.UpdateContent(products, scanned);
		// The first tick sends Start to every active behaviour added so far.
		Engine.Tick(5);

		// Taps the third product button by invoking its onClick listeners directly.
		pager[2].GetComponent<Button>().onClick.Invoke();
		bonus.Button.onClick.Invoke();
		Engine.Tick(60);

		Console.WriteLine("Header: " + pager.TextHeader.text);
		Console.WriteLine("Description: " + pager.TextDescription.text);
		Console.WriteLine("Coins: " + pager.TextCoin.text);
		Console.WriteLine("Bonus button: " + (bonus.Button.interactable ? "enabled" : "disabled") + ", \"" + bonus.Text.text + "\"");
		// Stops at the first index for which the pager's indexer gives null.
		for (int i = 0; pager[i] != null; i++)
			Console.WriteLine(string.Format("Product {0}: {1}, {2}", i, pager[i].Product_Name.text, pager[i].AlreadyScanned ? "scanned" : "not scanned"));
		Console.WriteLine(string.Format("Scrolled to column {0}, position {1:F2}", scrollbar.TargetIndexX, scrollbar.ScrollRect.horizontalNormalizedPosition));
	}

	// What the pager's scene and prefabs hold.
	public static UIProductPager CreatePager()
	{
		UIProductPager pager = new GameObject("ProductPager").AddComponent<UIProductPager>();
		pager.TextHeader = Add<LocalizedText>("Header", pager);
		pager.TextDescription = Add<LocalizedText>("Description", pager);
		pager.TextCoin = Add<Text>("Coins", pager);
		pager.ButtonClose = Add<Button>("Close_Button", pager);
		pager.ButtonTut = Add<Button>("Tutorial_Button", pager);
		// Not stored in any pager field; this button lives only in the hierarchy.
		Add<Image>("Country_Button", pager).gameObject.AddComponent<Button>();
		UIConditionalButton bonus = Add<UIConditionalButton>("Bonus_Button", pager);
		bonus.gameObject.AddComponent<Button>();
		// A child of the bonus object, so UIConditionalButton.Text finds it; the Button sits on
		// the bonus object itself, which the child search visits first.
		Add<Text>("Bonus_Text", bonus);

		// The snapping scroll view: its content holds one row of product buttons.
		SnappingScrollbar scrollbar = Add<SnappingScrollbar>("ScrollView", pager);
		scrollbar.SnapSpeed = 10f;
		((RectTransform)scrollbar.transform).sizeDelta = new Vector2(400f, 200f);
		// The content is 600 wide against the 400-wide view, room for three 200-wide product
		// buttons with two in view at once.
		VerticalLayoutGroup content = Add<VerticalLayoutGroup>("Content", scrollbar);
		((RectTransform)content.transform).sizeDelta = new Vector2(600f, 200f);
		scrollbar.ScrollRect.content = (RectTransform)content.transform;
		Add<HorizontalLayoutGroup>("Row", content);

		// The product-button prefab that the pager copies.
		UIProductButton prefab = Add<UIProductButton>("ProductButton", pager);
		prefab.gameObject.AddComponent<Button>();
		((RectTransform)prefab.transform).sizeDelta = new Vector2(200f, 200f);
		prefab.Icon_Product = Add<Image>("Icon_Product", prefab);
		prefab.Icon_Success = Add<Image>("Icon_Success", prefab);
		prefab.Icon_Footer = Add<Image>("Icon_Footer", prefab);
		prefab.Icon_FairBio = Add<Image>("Icon_FairBio", prefab);
		prefab.Product_Name = Add<Text>("Product_Name", prefab);
		return pager;
	}

	public static List<EANEntity> CreateProducts()
	{
		return new List<EANEntity>
		{
			new EANEntity { Name = "Apple juice", Icon = SpriteLoader.GetInstance().TryGetSprite("Textures/Products/apple_juice") },
			new EANEntity { Name = "Oat milk", Icon = SpriteLoader.GetInstance().TryGetSprite("Textures/Products/oat_milk"), IsFairBio = true },
			new EANEntity { Name = "Rye bread", Icon = SpriteLoader.GetInstance().TryGetSprite("Textures/Products/rye_bread") }
		};
	}

	/// <summary>
	/// Creates a named child under parent, keeping local placement, and adds T. Because the object
	/// is in the scene, T's Awake runs inside AddComponent, before the caller sets any field on it.
	/// </summary>
	public static T Add<T>(string name, Component parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}
}
