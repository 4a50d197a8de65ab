/*
 * Plays sounds through one AudioSource on the manager, loading Sounds/<lower-cased tag>. Each Play
 * replaces the clip that source had.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
	public void Play(SoundTag tag, bool loop, float volume)
	{
		AudioSource source = gameObject.GetOrAddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("Sounds/" + tag.ToString().ToLower());
		source.loop = loop;
		source.volume = volume;
		source.Play();
	}
}
