using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene; what it leaves is destroyed after it, singletons too.
public abstract class SceneTest : IDisposable
{
	public void Dispose()
	{
		// Only roots are destroyed; their children go with them.
		foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (transform.parent == null) UnityEngine.Object.Destroy(transform.gameObject);
	}

	// What Unity's scene would set in a private serialized field.
	protected static void SetField(object target, string name, object value)
	{
		// A wrong name makes GetField return null, so SetValue throws.
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
