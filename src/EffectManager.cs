/*
 * Copies the prefab at Prefabs/Effects/<tag> under the parent at a local position, then returns
 * its Effect through GetOrAddComponent.
 */
using UnityEngine;

public class EffectManager : Singleton<EffectManager>
{
	public Effect CreateEffect(EffectTag tag, Vector3 position, Transform parent, int sortingOrder)
	{
		GameObject go = Instantiate(ResourceManager.GetInstance().GetPrefab("Prefabs/Effects/" + tag));
		go.transform.SetParent(parent, false);
		go.transform.localPosition = position;
		return go.GetOrAddComponent<Effect>();
	}
}
