/*
 * Static extension helpers for Unity components, collections, arrays and vectors. Each method
 * stands alone, and they share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Extensions
{
	public static void SetVisible(this Component component, bool visible)
	{
		component.gameObject.SetActive(visible);
	}

	public static bool NullOrEmpty<T>(this ICollection<T> items)
	{
		return items == null || items.Count == 0;
	}

	public static void ForEach<T>(this T[] items, Action<T, int> action)
	{
		for (int i = 0; i < items.Length; i++)
			action(items[i], i);
	}

	/// <summary>
	/// OrderBy draws one random key per element and sorts by it, and ToList fixes that order, so
	/// enumerating the result again gives the same sequence.
	/// </summary>
	public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> items)
	{
		return items.OrderBy(i => UnityEngine.Random.value).ToList();
	}

	public static string ToCString<T>(this IEnumerable<T> items)
	{
		return "[" + string.Join(", ", items) + "]";
	}

	/// <summary>
	/// Swaps the second and third components, e.g. (1, 2, 3) becomes (1, 3, 2).
	/// </summary>
	public static Vector3 SwitchYZ(this Vector3 vector)
	{
		return new Vector3(vector.x, vector.z, vector.y);
	}

	public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
	{
		T component = gameObject.GetComponent<T>();
		return component != null ? component : gameObject.AddComponent<T>();
	}
}
