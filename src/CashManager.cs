/*
 * Holds an in-memory balance for each Currency, loaded from Options when constructed and written
 * back only on Commit. GetInstance creates one shared instance lazily. Transactions check that a
 * balance would stay non-negative, then add the signed amount and raise OnValueChangedEvent with
 * new and old values. HAPPINESS skips the balance entirely and is spread to every customer.
 * Exchange rates are fixed static values, independent of any instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;



public class CashManager
{
	// FIELDS
	private Dictionary<Currency, int> m_Values;
	/// <summary>
	/// Created on the first GetInstance call; the public constructor can still build separate
	/// instances with their own dictionaries.
	/// </summary>
	private static CashManager s_Instance;

	// EVENTS, ACTIONS
	public delegate void OnValueChangeListener(Currency currency, int newValue, int oldValue);
	/// <summary>
	/// Raised from SetValue only for currencies present in the dictionary, even when the new value
	/// equals the old one.
	/// </summary>
	public event CashManager.OnValueChangeListener OnValueChangedEvent;

	// (Constructors)
	public CashManager()
	{
		Restore();
	}

	// METHODS
	// STATIC
	public static CashManager GetInstance()
	{
		if (CashManager.s_Instance == null)
		{
			CashManager.s_Instance = new CashManager();
		}
		return CashManager.s_Instance;
	}

	public static float GetExchangeRate(Currency from, Currency to)
	{
		float result = 1f;
		switch (from)
		{
		case Currency.MONEY:
			// MONEY to GARDEREN_POINTS gives 0.25, GARDEREN_POINTS to MONEY gives 4, and every
			// other pair, including a currency to itself, gives 1.
			result = ((to != Currency.GARDEREN_POINTS) ? result : 0.25f);
			break;
		case Currency.GARDEREN_POINTS:
			result = ((to != Currency.MONEY) ? result : 4f);
			break;
		}
		return result;
	}

	public static int GetExchangeValue(Currency from, Currency to, int value)
	{
		// The product is truncated toward zero: 10 MONEY gives 2.5, so 2 points, and 3 MONEY gives
		// 0.
		return (int)(CashManager.GetExchangeRate(from, to) * value);
	}

	// (Private)
	private void OnValueChanged(Currency currency, int newValue, int oldValue)
	{
		if (this.OnValueChangedEvent != null)
		{
			this.OnValueChangedEvent(currency, newValue, oldValue);
		}
	}

	// (Public)
	public void Commit()
	{
		// Until Commit is called, every change exists only in memory.
		foreach (Currency key in this.m_Values.Keys)
		{
			Options.GetInstance().SetInt(key.GetKey(), this.m_Values[key]);
		}
	}

	public void Restore()
	{
		// Rebuilds the dictionary from stored values, dropping uncommitted changes without raising
		// any event.
		this.m_Values = new Dictionary<Currency, int>();
		Currency[] array = Enum.GetValues(typeof(Currency)) as Currency[];
		foreach (Currency currency in array)
		{
			this.m_Values.Add(currency, Options.GetInstance().GetInt(currency.GetKey(), currency.GetDefaultValue()));
		}
	}

	public void Clear()
	{
		Currency[] array = Enum.GetValues(typeof(Currency)) as Currency[];
		array.ToList().ForEach(delegate(Currency c)
		{
			// Each currency is reset to its default, which raises a change event, and its stored
			// key is removed, so a later Restore also reads defaults.
			this.SetValue(c, c.GetDefaultValue());
			Options.GetInstance().Clear(c.GetKey());
		});
	}

	public int GetValue(Currency currency)
	{
		int result;
		// A currency missing from the dictionary reads as 0.
		this.m_Values.TryGetValue(currency, out result);
		return result;
	}

	private void SetValue(Currency currency, int value)
	{
		int oldValue;
		if (this.m_Values.TryGetValue(currency, out oldValue))
		{
			this.m_Values[currency] = value;
			this.OnValueChanged(currency, value, oldValue);
		}
	}

	private void SetValue(Quantity quantity)
	{
		this.SetValue(quantity.Currency, quantity.Amount);
	}

	private void AddValue(Currency currency, int value)
	{
		this.SetValue(currency, this.GetValue(currency) + value);
	}

	private void AddValue(Quantity quantity)
	{
		this.AddValue(quantity.Currency, quantity.Amount);
	}

	public bool Validate(Currency currency, int amount, bool subtract = false)
	{
		// With a balance of 50 and subtract set, an amount of 80 gives -30 and false, while 50
		// gives 0 and true; a negative amount without subtract also lowers the balance.
		return this.GetValue(currency) + amount * (subtract ? -1 : 1) >= 0;
	}

	public bool Validate(Currency currency, float amount, bool subtract = false)
	{
		// The float is truncated, so 2.9 is checked as 2.
		return this.Validate(currency, (int)amount, subtract);
	}

	public bool Validate(Quantity quantity, bool subtract = false)
	{
		return this.Validate(quantity.Currency, quantity.Amount, subtract);
	}

	public bool Validate(IEnumerable<Quantity> quantity, bool subtract = false)
	{
		// An empty sequence validates as true.
		return quantity.All((Quantity q) => this.Validate(q, subtract));
	}

	public bool DoTransaction(Currency currency, int amount, bool subtract = false)
	{
		amount *= (subtract ? -1 : 1);
		// HAPPINESS always succeeds, with no balance check and no stored value changed.
		if (currency == Currency.HAPPINESS)
		{
			this.ApplyHappiness(amount);
			return true;
		}
		// The sign has already been applied to amount, so Validate is called without subtract.
		if (Validate(currency, amount))
		{
			this.AddValue(currency, amount);
			return true;
		}
		return false;
	}

	public bool DoTransaction(Currency currency, float amount, bool subtract = false)
	{
		return this.DoTransaction(currency, (int)amount, subtract);
	}

	public void DoTransaction(IEnumerable<Quantity> quantity, bool subtract = false)
	{
		// Each quantity is processed on its own and its result discarded, so a failing item
		// neither stops nor undoes the others.
		quantity.ToList().ForEach(delegate(Quantity q)
		{
			this.DoTransaction(q, subtract);
		});
	}

	public void DoTransaction(Quantity quantity, bool subtract = false)
	{
		this.DoTransaction(quantity.Currency, quantity.Amount, subtract);
	}

	public int GetPremiumCount()
	{
		IEnumerable<Currency> source = from p in Enum.GetValues(typeof(Currency)) as Currency[]
		where p.IsPremium()
		select p;
		// Sums the balances of all premium currencies; 0 when there are none.
		return source.Select((Currency t) => this.GetValue(t)).Sum();
	}

	public int GetPremiumMax()
	{
		IEnumerable<Currency> source = from p in Enum.GetValues(typeof(Currency)) as Currency[]
		where p.IsPremium()
		select p;
		// Enumerable.Max throws InvalidOperationException when no currency is premium.
		return source.Select((Currency t) => this.GetValue(t)).Max();
	}

	private void ApplyHappiness(int amount)
	{
		Singleton<ActorManager>.GetInstance().Customers.ForEach(delegate(Customer c)
		{
			// The amount is scaled by 0.01, so 100 is passed to each customer as 1.0.
			c.AddHappiness(amount * 0.01f);
		});
	}
}
