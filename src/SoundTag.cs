/// <summary>
/// Sound names; each lower-cased name is a file under Sounds.
/// </summary>
public enum SoundTag
{
	FX_MINIGAME_END_COLLECT
}
