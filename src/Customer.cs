/*
 * Customer happiness, clamped to 0–1 on every change (0.8 + 0.5 gives 1).
 */
using UnityEngine;

public class Customer : MonoBehaviour
{
	public float Happiness { get; private set; }

	public void AddHappiness(float amount)
	{
		Happiness = System.Math.Clamp(Happiness + amount, 0f, 1f);
	}
}
