/*
 * Loads sprites from Resources; FRUITS with index 2 gives ui_product_fruits_2.
 */
using UnityEngine;

public class SpriteLoader : Singleton<SpriteLoader>
{
	public Sprite TryGetSprite(string path)
	{
		return Resources.Load<Sprite>(path);
	}

	public Sprite TryGetProductUISprite(ProductGroup group, int index)
	{
		return TryGetSprite("Textures/UI/Products/ui_product_" + group.ToString().ToLower() + "_" + index);
	}
}
