/*
 * Tracks whether an effect plays; Play activates its object, and Stop with clear set also
 * deactivates it.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	public void Play()
	{
		gameObject.SetActive(true);
		IsPlaying = true;
	}

	public void Stop(bool clear)
	{
		IsPlaying = false;

		if (clear)
			gameObject.SetActive(false);
	}
}
