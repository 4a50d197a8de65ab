/*
 * Gives each type one instance: the first one found in the active scene, otherwise a new object
 * named after the type, cached while it compares non-null.
 */
using System.Linq;
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T s_Instance;

	public static T GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = FindObjectsOfType<T>().FirstOrDefault() ?? new GameObject(typeof(T).Name).AddComponent<T>();
		}
		return s_Instance;
	}
}
