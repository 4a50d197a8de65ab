/*
 * Scatters treasures under eight shelves through TreasureHunt and checks that lifting a shelf
 * reveals its treasure and that clicking it collects it and resets the shelf and camera. It also
 * checks that ticking past the hunt's duration pays the rewards, and that rewards of one currency
 * add up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TreasureHuntTests : SceneTest
{
	/// <summary>
	/// Eight shelves in a row at x 0 to 7, built anew for each test instance.
	/// </summary>
	private readonly Shelf[] m_Shelves = Enumerable.Range(0, 8).Select(i =>
	{
		Shelf shelf = new GameObject("Shelf_" + i).AddComponent<Shelf>();
		shelf.Position = new Vector3(i, 0f, 2f);
		return shelf;
	}).ToArray();

	/// <summary>
	/// The wallet is cleared so that payouts can be compared with its defaults; Init and then
	/// OnStart place the treasures.
	/// </summary>
	private TreasureHunt StartHunt()
	{
		CashManager.GetInstance().Clear();
		TreasureHunt hunt = new GameObject("TreasureHunt").AddComponent<TreasureHunt>();
		hunt.Duration = 3f;
		hunt.Init();
		hunt.OnStart();
		return hunt;
	}

	private Shelf[] TreasureShelves()
	{
		// Treasures start hidden, so inactive children are searched too.
		return m_Shelves.Where(s => s.GetComponentInChildren<Treasure>(true) != null).ToArray();
	}

	private static void Discover(Shelf shelf)
	{
		Treasure treasure = shelf.GetComponentInChildren<Treasure>(true);
		ElementManager.GetInstance().SetConstructionMode(shelf, true);
		treasure.OnPointerClick(new PointerEventData { pointerPress = treasure.gameObject });
	}

	[Fact]
	public void LiftedShelfRevealsItsTreasureAndTheFindIsPaid()
	{
		TreasureHunt hunt = StartHunt();
		// This hunt places two treasures.
		Assert.Equal(2, hunt.Count);
		Shelf shelf = TreasureShelves()[0];
		Treasure treasure = shelf.GetComponentInChildren<Treasure>(true);
		// A shelf holding a treasure lifts at size 4 and drops back to 1 once it is found.
		Assert.Equal(4f, shelf.LiftingSize);
		Assert.False(treasure.IsActive);

		// Lifting a shelf without a treasure leaves the treasure hidden.
		ElementManager.GetInstance().SetConstructionMode(m_Shelves.Except(TreasureShelves()).First(), true);
		Assert.False(treasure.IsActive);
		ElementManager.GetInstance().SetConstructionMode(shelf, true);
		Assert.True(treasure.IsActive);
		Assert.False(shelf.Clickable || shelf.Movable);
		Engine.Tick(30);
		Assert.Same(shelf, UI.GetInstance().CameraController.Target);
		Assert.Equal(CameraController.ZoomFocus, UI.GetInstance().CameraController.Zoom);

		Quantity quantity = treasure.Type.GetQuantity();
		treasure.OnPointerClick(new PointerEventData { pointerPress = treasure.gameObject });
		Assert.Equal(1, hunt.Progress);
		Assert.True(treasure == null && shelf.Clickable && shelf.Movable && shelf.LiftingSize == 1f);
		Assert.False(shelf.IsInConstructionMode());
		Assert.Equal(1f, UI.GetInstance().CameraController.Zoom);
		// The icon name uses the type's value plus one, e.g. type 0 gives "ui_icon_Treasure_1".
		Assert.Equal("ui_icon_Treasure_" + ((int)treasure.Type + 1), DialogManager.GetInstance().GetComponentInChildren<Image>().sprite.name);

		// 200 ticks of 0.02 is 4 seconds, past the Duration of 3, so the hunt ends and pays.
		Engine.Tick(200);
		Assert.True(hunt.IsSuccessful);
		Assert.Equal(quantity.Currency.GetDefaultValue() + quantity.Amount, CashManager.GetInstance().GetValue(quantity.Currency));
	}

	[Fact]
	public void TreasuresOfOneCurrencyAddUp()
	{
		TreasureHunt hunt = StartHunt();
		foreach (Shelf shelf in TreasureShelves())
		{
			Treasure treasure = shelf.GetComponentInChildren<Treasure>(true);
			// Both treasures are forced to BRONZE, which falls to the default quantity of 100
			// MONEY, so the single reward is 200 and the wallet holds 500 + 200 = 700.
			treasure.Init(TreasureTag.BRONZE, treasure.Position, false);
			Discover(shelf);
		}
		Engine.Tick(200);

		Quantity reward = Assert.Single(hunt.GetReward());
		Assert.Equal(200, reward.Amount);
		Assert.Equal(700, CashManager.GetInstance().GetValue(Currency.MONEY));
	}
}
