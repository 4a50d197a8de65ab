/*
 * Runs a timed event that hides treasures in about a quarter of the shelves. On start it picks the
 * shelves, gives each a treasure of a randomly drawn type and raises its lifting size. It then
 * watches construction mode: when a hiding shelf enters it, the treasure is activated, the shelf
 * is locked and the camera focuses on it. Clicking the treasure records its type, advances
 * Progress and removes it. The reward sums the recorded treasures by currency.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class TreasureHunt : SpecialEvent
{
	/// <summary>
	/// The share of shelves that get a treasure; the count is truncated and at least 1, so 10
	/// shelves give 2 and 3 shelves give 1.
	/// </summary>
	private const float TREASURES_PER_SHELVES = 0.25f;

	public const float LIFTING_SIZE_TREASURE = 4f;
	private List<Treasure> m_Treasures;
	private List<Vector3> m_TreasurePositions;
	private GameObject m_TreasurePrefab;

	public Treasure m_LatestTreasure;
	public Element m_LatestElement;

	public Vector3 m_LastElementPosition = Vector3.zero;

	private readonly List<TreasureTag> m_History = new List<TreasureTag>();

	public override SpecialEventTag GetTag()
	{
		return SpecialEventTag.TREASURE_HUNT;
	}

	public override void Init()
	{
		base.Init();
	}

	public override void OnStart()
	{
		ElementManager.GetInstance().OnConstructionModeEvent += OnConstructionModeEvent;
		Shuffle();
		base.OnStart();
	}

	public override void OnEnd(bool success)
	{
		Debug.Log("OnEnd: " + success);
		base.OnEnd(success);
		ElementManager.GetInstance().OnConstructionModeEvent -= OnConstructionModeEvent;

		if (m_LatestTreasure != null) Clear();
	}

	public override void OnTimerExpiration()
	{
		OnEnd(Progress > 0);
	}

	private void OnConstructionModeEvent(Element element, bool enabled)
	{
		if (element is Shelf)
		{
			// Any construction-mode change on a shelf first deactivates the previous treasure and
			// unlocks its shelf, which keeps at most one treasure active.
			if (m_LatestTreasure != null)
			{
				m_LatestTreasure.IsActive = false;
				m_LatestElement.Clickable = true;
				m_LatestElement.Movable = true;
			}

			// Treasures are matched to shelves by stored position, so a shelf whose position has
			// changed no longer matches.
			if (enabled && m_TreasurePositions.Contains(element.Position))
			{
				m_LatestElement = element;
				m_LatestTreasure = m_Treasures.First(t => t.Position == element.Position);
				m_LatestTreasure.IsActive = true;
				m_LatestElement.Clickable = false;
				m_LatestElement.Movable = false;

				// Invoke calls the method by its name after half a second, so this string must
				// stay in step with FocusLatestElement.
				Invoke("FocusLatestElement", 0.5f);
			}
		}
	}

	public override void OnSingleClick(PointerEventData eventData)
	{
		base.OnSingleClick(eventData);
		Treasure treasure = CurrentObject != null ? CurrentObject.GetComponent<Treasure>() : null;
		if (treasure != null) OnTreasureDiscovered(treasure);
	}

	public override Quantity[] GetReward()
	{
		return IsSuccessful ? CalculateReward() : null;
	}

	public override PresentTag GetPresentTag()
	{
		return PresentTag.NONE;
	}

	public void OnTreasureDiscovered(Treasure treasure)
	{
		treasure.OnDiscovered(m_LatestElement);
		m_History.Add(treasure.Type);
		// Progress is the number of treasures found so far; OnTimerExpiration counts any find as
		// success.
		Progress = m_History.Count;
		Clear();

		UI.GetInstance().CameraController.PopZoom();

        // The icon path uses the type's value plus one, so a value of 0 loads ui_icon_Treasure_1.
        if (!IsSuccessful) DialogManager.GetInstance().CreateSuccessDialog("Textures/UI/ui_icon_Treasure_" + ((int)treasure.Type + 1), EffectTag.BOOSTER_2, null, true, 2f);
	}

	/// <summary>
	/// Restores the shelf's lifting size and input flags, removes its position so that shelf cannot
	/// activate again, and destroys the treasure object. Without a latest element it only resets
	/// the two references.
	/// </summary>
	public void Clear()
	{
		if (m_LatestElement != null)
		{
			if (GameManager.DEBUG_BUILD) m_LatestElement.HideIndicator();

			if (m_LatestElement.IsInConstructionMode()) Selector.GetInstance().Clear(false);

			m_LatestElement.LiftingSize = 1f;
			m_LatestElement.Clickable = true;
			m_LatestElement.Movable = true;

			m_TreasurePositions.Remove(m_LatestTreasure.Position);
			Destroy(m_LatestTreasure.gameObject);
		}

		m_LatestTreasure = null;
		m_LatestElement = null;
	}

	private void Shuffle()
	{
		Shelf[] shelves = ElementManager.GetInstance().GetElements<Shelf>();

		Count = Mathf.Max(1, (int)(shelves.Length * TREASURES_PER_SHELVES));
		List<Shelf> treasureShelves = shelves.Shuffle().Take(Count).ToList();

		m_TreasurePositions = treasureShelves.Select(s => s.Position).ToList();
		m_Treasures = treasureShelves.Select(BindTreasure).ToList();

		Logger.Log.JJA.PrintDebug("Treasures: " + m_TreasurePositions.ToCString());
	}

	private Treasure BindTreasure(Element element)
	{
		float rarity = Random.value;
		TreasureTag[] tags = System.Enum.GetValues(typeof(TreasureTag)) as TreasureTag[];
		// Goes through the tag values in reverse declaration order and takes the first whose
		// GetFrequency is at least the roll in [0, 1].
		TreasureTag type = tags.Reverse().ToList().First(t => rarity <= t.GetFrequency());

		return BindTreasure(element, type);
	}

	private Treasure BindTreasure(Element element, TreasureTag type)
	{
		if (element == null) return null;

		element.LiftingSize = LIFTING_SIZE_TREASURE;

		return CreateTreasure(element, type);
	}

	private Treasure CreateTreasure(Element element, TreasureTag type)
	{
		if (m_TreasurePrefab == null) m_TreasurePrefab = ResourceManager.GetInstance().GetPrefab("Prefabs/Events/Treasure");

		// Placed at the shelf position with SwitchYZ applied, then parented to the shelf so it
		// moves with it.
		GameObject treasureGameObject = Instantiate(m_TreasurePrefab, element.Position.SwitchYZ(), Quaternion.identity);
		treasureGameObject.name = "Treasure_" + (Progress + 1);
		treasureGameObject.transform.SetParent(element.transform);

		Treasure treasure = treasureGameObject.GetOrAddComponent<Treasure>();
		treasure.Init(type, element.Position, false);
		// Registers this event as an input handler on the treasure; OnSingleClick then looks for a
		// Treasure on CurrentObject.
		treasure.AddInputEventHandler(this);

		return treasure;
	}

	/// <summary>
	/// Merges entries of the same currency by adding into the first Quantity for it, so finds worth
	/// 5 and 3 of one currency give a single entry of 8.
	/// </summary>
	private Quantity[] CalculateReward()
	{
		List<Quantity> quantities = new List<Quantity>();

		foreach (TreasureTag history in m_History)
		{
			Quantity quantity = history.GetQuantity();
			Quantity target = quantities.FirstOrDefault(q => q.Currency == quantity.Currency);

			if (target != null)
			{
				target.Amount += quantity.Amount;
				continue;
			}

			quantities.Add(quantity);
		}

		return quantities.ToArray();
	}

	private void FocusLatestElement()
	{
		UI.GetInstance().CameraController.CenterCamera(m_LatestElement, CameraController.ZoomFocus, true);
	}
}
