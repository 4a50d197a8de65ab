/// <summary>
/// Effect names; each name ends the effect's prefab path under Prefabs/Effects.
/// </summary>
public enum EffectTag
{
	NEW_CONTENT_ITEM,
	BOOSTER_2
}
