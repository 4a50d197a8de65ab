/*
 * A lazily created singleton over PlayerPrefs that stores booleans as the ints 1 and 0 and passes
 * ints through unchanged.
 */
using UnityEngine;

public class Options
{
	private static Options s_Instance;

	public static Options GetInstance()
	{
		if (Options.s_Instance == null)
		{
			Options.s_Instance = new Options();
		}
		return Options.s_Instance;
	}

	public bool GetBool(string key, bool defaultValue = false)
	{
		// Any stored value other than 1 reads as false, so an int 2 written by SetInt gives false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public void Clear(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
