/*
 * Exercises CashManager: spending beyond the balance, committed values that outlive the instance,
 * happiness passed on to each customer in the scene, and AdJustManager starting the analytics on
 * the tick after it is enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.adjust.sdk;
using UnityEngine;
using Xunit;

public class WalletTests : SceneTest
{
	[Fact]
	public void SpendsOnlyWhatTheWalletHolds()
	{
		CashManager cash = CashManager.GetInstance();
		cash.Clear();
		var changes = new List<string>();
		CashManager.OnValueChangeListener listener = (currency, newValue, oldValue) => changes.Add(currency + " " + oldValue + ">" + newValue);
		cash.OnValueChangedEvent += listener;

		// The third argument marks a spend: 500 - 200 leaves 300, and the later 400 exceeds 300,
		// so it fails, changes nothing and raises no event.
		Assert.True(cash.DoTransaction(Currency.MONEY, 200, true));
		Assert.False(cash.DoTransaction(Currency.MONEY, 400, true));
		cash.OnValueChangedEvent -= listener;

		Assert.Equal(300, cash.GetValue(Currency.MONEY));
		Assert.Equal(new[] { "MONEY 500>300" }, changes);
	}

	[Fact]
	public void CommittedValuesAreRestoredAndClearedToDefaults()
	{
		CashManager cash = CashManager.GetInstance();
		cash.Clear();
		cash.DoTransaction(Currency.COINS, 3);
		cash.Commit();
		// A fresh CashManager reads the committed 3 coins, so Commit stores beyond the instance.
		Assert.Equal(3, new CashManager().GetValue(Currency.COINS));
		Assert.Equal(3, cash.GetPremiumMax());

		cash.Clear();
		// Clear also resets what a fresh instance reads, back to 0 coins.
		Assert.Equal(0, new CashManager().GetValue(Currency.COINS));
	}

	[Fact]
	public void HappinessGoesToEveryCustomerInTheScene()
	{
		Customer first = new GameObject("Customer_1").AddComponent<Customer>();
		Customer second = new GameObject("Customer_2").AddComponent<Customer>();

		Assert.True(CashManager.GetInstance().DoTransaction(Currency.HAPPINESS, 30));
		// Spending 50 leaves the first customer at 0 rather than below; the next 30 shows as 0.3
		// on the second, and the wallet keeps no happiness of its own.
		CashManager.GetInstance().DoTransaction(Currency.HAPPINESS, 50, true);
		Assert.Equal(0f, first.Happiness);

		CashManager.GetInstance().DoTransaction(Currency.HAPPINESS, 30);
		Assert.Equal(0.3f, second.Happiness, 4);
		Assert.Equal(0, CashManager.GetInstance().GetValue(Currency.HAPPINESS));
	}

	[Fact]
	public void TrackingStartsAfterAFrameThenSwitchesOff()
	{
		// Console output is captured, because the analytics log lines are expected there.
		TextWriter output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		AdJustManager manager = AdJustManager.GetInstance();

		// While disabled, nothing starts, even after a tick.
		manager.EnableAdjust(false);
		Engine.Tick();
		Assert.False(manager.Started || manager.Enabled);

		// Enabling does not start at once; the start comes on the next tick.
		manager.EnableAdjust(true);
		Assert.False(manager.Started);
		Engine.Tick();
		Assert.True(manager.Started);
		Assert.True(Adjust.isEnabled());
		Assert.NotNull(manager.GetComponentInChildren<Adjust>());

		manager.EnableAdjust(false);
		Console.SetOut(output);
		Assert.False(manager.Enabled);
		Assert.False(Adjust.isEnabled());
		// The token and environment come from the manager's config.
		Assert.Contains("Adjust started: token YOUR_ADJUST_APP_TOKEN_EN_GB, environment Production", log.ToString());
		Assert.Contains("Adjust enabled: False", log.ToString());
	}
}
