/*
 * Gives named UI colours from a fixed table and loads prefabs from Resources by path.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : Singleton<ResourceManager>
{
	private static readonly Dictionary<string, Color> s_Colors = new Dictionary<string, Color>
	{
		{ "primary_very_dark", new Color(0.05f, 0.24f, 0.16f, 1f) },
		{ "signal_negative", new Color(0.86f, 0.16f, 0.16f, 1f) },
		{ "tertiary", new Color(0.98f, 0.76f, 0.18f, 1f) },
		{ "tertiary_disabled", new Color(0.62f, 0.62f, 0.62f, 1f) }
	};

	public Color GetColor(string name)
	{
		// An unknown name throws KeyNotFoundException from the dictionary indexer.
		return s_Colors[name];
	}

	public GameObject GetPrefab(string path)
	{
		return Resources.Load<GameObject>(path);
	}
}
