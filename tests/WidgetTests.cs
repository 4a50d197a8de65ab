/*
 * Covers small UI widgets: keyboard buttons that report their index, page indicator dots and
 * selection, the grayscale image's material settings, and the keywords offered by cheats.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : SceneTest
{
	[Fact]
	public void KeyboardButtonsReportTheirIndexOnceStarted()
	{
		UINumberKeyboard keyboard = new GameObject("NumberKeyboard").AddComponent<UINumberKeyboard>();
		List<Button> buttons = Enumerable.Range(0, 3).Select(i => Program.Add<Button>("Key_" + i, keyboard)).ToList();
		SetField(keyboard, "m_Buttons", buttons);
		var pressed = new List<int>();
		keyboard.ButtonPressed = pressed.Add;
		// The tick runs the keyboard's Start; only afterwards do clicks report an index.
		Engine.Tick();

		buttons[2].onClick.Invoke();
		buttons[0].onClick.Invoke();
		Assert.Equal(new[] { 2, 0 }, pressed);
	}

	[Fact]
	public void PageIndicatorShowsCountDotsAndTheSelection()
	{
		UIPageIndicator indicator = new GameObject("PageIndicator").AddComponent<UIPageIndicator>();
		Program.Add<Image>("Item", indicator);
		Color selected = ResourceManager.GetInstance().GetColor("primary_very_dark");

		// The single Item becomes five dots, and unselected dots get the selected colour at alpha
		// 0.25.
		indicator.Init(5);
		indicator.SetIndex(3);
		Image[] dots = indicator.GetComponentsInChildren<Image>(true);
		Assert.Equal(5, dots.Length);
		Assert.Equal(selected, dots[3].color);
		Assert.Equal(new Color(selected.r, selected.g, selected.b, 0.25f), dots[0].color);

		// Shrinking to three hides the extra dots instead of removing them, and the selection
		// falls back to the first dot.
		indicator.Init(3);
		Assert.Equal(new[] { true, true, true, false, false }, dots.Select(d => d.gameObject.activeSelf));
		Assert.Equal(selected, dots[0].color);
	}

	[Fact]
	public void GrayscaleImageSwitchesItsMaterial()
	{
		GrayScaleImage image = new GameObject("Image").AddComponent<GrayScaleImage>();

		image.SetMode(true, 0.5f, StencilComparison.Equal);
		Material material = image.materialForRendering;
		Assert.Equal("UI/Grayscale", material.shader.name);
		Assert.Equal(1f, material.GetFloat("_GraySwitch"));
		// StencilComparison.Equal is 3 and reaches the shader as 3f.
		Assert.Equal(3f, material.GetFloat("_StencilComp"));
		Assert.Equal(0.5f, image.color.a);

		// Switching off gray also returns alpha to 1.
		image.SetMode(false);
		Assert.False(image.IsGrayscale);
		Assert.Equal(0f, image.materialForRendering.GetFloat("_GraySwitch"));
		Assert.Equal(1f, image.color.a);
	}

	[Fact]
	public void CheatsSuggestTheirKeywords()
	{
		Assert.Equal(new[] { "on", "off" }, Cheat.MUSIC.GetKeywords());
		Assert.Equal(new[] { "1", "2", "3", "4" }, Cheat.CAMPAIGN.GetKeywords());
	}
}
