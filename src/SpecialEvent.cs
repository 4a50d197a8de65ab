/*
 * The base of a timed event. OnStart arms a countdown of Duration seconds, and Update subtracts
 * frame time while the event runs. At zero, OnTimerExpiration by default ends the event as failed.
 * OnEnd stops the event and, only on success, pays GetReward through the cash manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class SpecialEvent : MonoBehaviour
{
	// How long the event runs, in seconds.
	public float Duration = 60f;

	private float m_Timer;

	public bool IsRunning { get; private set; }

	public int Progress { get; protected set; }

	public int Count { get; protected set; }

	public bool IsSuccessful { get; private set; }

	public GameObject CurrentObject { get; private set; }

	public abstract SpecialEventTag GetTag();

	public abstract Quantity[] GetReward();

	public abstract PresentTag GetPresentTag();

	public virtual void Init()
	{
		// Resets the outcome only; the timer and IsRunning stay as they were.
		Progress = 0;
		IsSuccessful = false;
	}

	public virtual void OnStart()
	{
		m_Timer = Duration;
		IsRunning = true;
	}

	public virtual void OnEnd(bool success)
	{
		IsRunning = false;
		IsSuccessful = success;

		Quantity[] reward = success ? GetReward() : null;
		if (reward != null)
			CashManager.GetInstance().DoTransaction(reward);
	}

	public virtual void OnTimerExpiration()
	{
		OnEnd(false);
	}

	public virtual void OnSingleClick(PointerEventData eventData)
	{
		CurrentObject = eventData.pointerPress;
	}

	private void Update()
	{
		if (!IsRunning)
			return;

		m_Timer -= Time.deltaTime;

		// Fires on the first frame the timer reaches zero or less; with Duration 60 and
		// 0.02-second frames, that is frame 3000. The base path clears IsRunning through OnEnd, so
		// it fires once per start.
		if (m_Timer <= 0f)
			OnTimerExpiration();
	}
}
