/*
 * Makes a ScrollRect snap to a grid of cells. The grid size comes from the content's child count
 * and the first child's child count, each plus a spacing value, and SnapPositions holds the
 * normalized scroll position of every cell. When no drag is in progress, Update eases the
 * ScrollRect toward TargetPosition. The drag handlers, or the Resolve methods called by
 * SnappingScrollbarConflict, pause this and pick the nearest cell on release. Init must run first,
 * because Update does nothing until it has and UpdatePositions uses the layout groups it caches.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class SnappingScrollbar : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	/// <summary>
	/// Multiplied by Time.deltaTime to give the Lerp factor; Lerp clamps that factor to 1, so a
	/// large value jumps to the target in a single frame.
	/// </summary>
	public float SnapSpeed; // How fast to snap to position

	/// <summary>
	/// These values are added to the counted rows and columns, so they change the number of snap
	/// cells, not a pixel gap.
	/// </summary>
	public int SpacingVertical;
	public int SpacingHorizontal;

	private GameObject m_Rows;
	private GameObject m_Columns;
	private GameObject m_ItemPrefab;

	private ScrollRect m_ScrollRect;

	/// <summary>
	/// The normalized (0..1) position that Update eases toward; this class sets it only from
	/// SnapPositions entries.
	/// </summary>
	protected Vector2 TargetPosition;

	private int m_TargetIndexY;
	protected int ElementCountVertical;
	protected int ElementCountHorizontal;
	
	private HorizontalLayoutGroup m_HorizontalLayout;
	private VerticalLayoutGroup m_VerticalLayout;

	private bool m_IsDragging;
	private bool m_IsInitialized;

	private EventTrigger m_Trigger;

	// How much force it takes to go to next element
	public float InertiaCutoff = 250f;

	public GameObject Rows
	{
		get { return m_Rows ?? (m_Rows = GetComponentInChildren<VerticalLayoutGroup>().gameObject); }
	}

	public GameObject Columns
	{
		get { return m_Columns ?? (m_Columns = GetComponentInChildren<HorizontalLayoutGroup>().gameObject); }
	}

	public GameObject ItemPrefab
	{
		get { return m_ItemPrefab ?? (m_ItemPrefab = GetComponentInChildren<Button>().gameObject); }
	}

	public ScrollRect ScrollRect
	{
		get { return m_ScrollRect ?? (m_ScrollRect = gameObject.GetComponent<ScrollRect>()); }
	}

	public delegate void OnPositionChangedDelegate(int x, int y);
	public OnPositionChangedDelegate OnPositionChanged;

	public Vector2[,] SnapPositions { get; protected set; }

	public int TargetIndexX { get; private set; }

	public int OldPositionX { get; private set; }
	public int OldPositionY { get; private set; }

	public int TargetIndexY
	{
		get { return m_TargetIndexY; }
	}

	/// <summary>
	/// Turning on inertia lets a release carry velocity into FindNearestPosition.
	/// </summary>
	public virtual void Init()
	{
		// Prevent Double Init
		if (m_IsInitialized) return;

		ScrollRect.inertia = true;
		m_HorizontalLayout = ScrollRect.content.GetComponentInChildren<HorizontalLayoutGroup>();
		m_VerticalLayout = ScrollRect.content.GetComponentInChildren<VerticalLayoutGroup>();

		m_IsInitialized = true;
	}

	//Positions everything without waiting for end of frame
	public void UpdatePositionsGlobal()
	{
		// Rows are the content's children plus SpacingVertical, and columns are the first row's
		// children plus SpacingHorizontal; GetChild(0) requires at least one row.
		ElementCountVertical = ScrollRect.content.childCount + SpacingVertical;
		ElementCountHorizontal = ScrollRect.content.GetChild(0).childCount + SpacingHorizontal;

		if (ElementCountVertical <= 0 && ElementCountHorizontal <= 0) return; // Nothing to update

		SnapPositions = new Vector2[ElementCountHorizontal, ElementCountVertical]; // This generates the snap positions for all layers
		// With 3 columns and 5 rows the step is (0.5, 0.25), so cell [2,4] lies at (1, 1); Max(1,
		// n-1) gives a single cell a step of 1 instead of a division by zero.
		Vector2 distance = new Vector2(1f / Mathf.Max(1, ElementCountHorizontal - 1), 1f / Mathf.Max(1, ElementCountVertical - 1)); // This converts the number of elements into a space between elements
		for (int i = 0; i < ElementCountVertical; i++)
		{
			for (int j = 0; j < ElementCountHorizontal ; j++)
			{
				SnapPositions[j, i] = new Vector2(j * distance.x, i * distance.y);
			}
		}

		// Starts at column 0 and the last row, whose vertical value is 1, which is the top because
		// ScrollRect's vertical normalized position counts up from the bottom; writing
		// normalizedPosition directly skips the easing.
		SetTargetIndex(0, ElementCountVertical - 1);
		ScrollRect.normalizedPosition = TargetPosition;
	}
	
	public void UpdatePositions()
	{
		// A deferred version of UpdatePositionsGlobal that also pads the layouts so the end cells
		// can be centred.
		StartCoroutine(UpdatePostionCoroutine());
	}

	private System.Collections.IEnumerator UpdatePostionCoroutine()
	{
		// Waits one fixed update before counting children, giving the layout time to settle.
		yield return new WaitForFixedUpdate();

		var parent = ScrollRect.content.GetComponent<RectTransform>();

		ElementCountVertical = ScrollRect.content.childCount + SpacingVertical;
		ElementCountHorizontal = ScrollRect.content.GetChild(0).childCount + SpacingHorizontal;

        if (ElementCountVertical <= 0 && ElementCountHorizontal <= 0) yield break; // Nothing to update

        SnapPositions = new Vector2[ElementCountHorizontal, ElementCountVertical]; // This generates the snap positions for all layers

		float horizonzalDistance = 1f / Mathf.Max(1, ElementCountHorizontal - 1);
		float verticalDistance = 1f / Mathf.Max(1, ElementCountVertical - 1);

		for (int i = 0; i < ElementCountVertical; i++)
		{
			for (int j = 0; j < ElementCountHorizontal; j++)
			{
				float h = j*horizonzalDistance;
				float v = i*verticalDistance;

                SnapPositions[j, i] = new Vector2(Mathf.Abs(h), Mathf.Abs(v));
			}
		}

		SetTargetIndex(0, ElementCountVertical - 1);
		ScrollRect.normalizedPosition = TargetPosition;

		// After a second wait, each layout is padded by half the difference between the
		// ScrollRect's rect and the first cell; an 800-wide rect with a 600-wide cell gives 100 on
		// each side.
		yield return new WaitForFixedUpdate();
		float paddingH = (ScrollRect.GetComponent<RectTransform>().rect.width - parent.GetChild(0).GetChild(0).GetComponent<RectTransform>().rect.width) * 0.5f;
		float paddingV = (ScrollRect.GetComponent<RectTransform>().rect.height - parent.GetChild(0).GetChild(0).GetComponent<RectTransform>().rect.height) * 0.5f;
		m_HorizontalLayout.padding.right = m_HorizontalLayout.padding.left = (int)paddingH;
		m_VerticalLayout.padding.top = m_VerticalLayout.padding.bottom = (int)paddingV;

		LayoutRebuilder.MarkLayoutForRebuild(m_HorizontalLayout.GetComponent<RectTransform>());
	}

	public virtual void Update()
	{
		if (!m_IsInitialized)
			return;

		// While dragging, the ScrollRect moves freely; snapping resumes once the end handler
		// clears the flag.
		if (m_IsDragging) return;

		// Each frame covers SnapSpeed*deltaTime of the remaining distance, so the motion slows
		// near the target, and Approximately stops the writes once the two match.
		if (LerpHorizontal(TargetPosition)) ScrollRect.horizontalNormalizedPosition = Mathf.Lerp(ScrollRect.horizontalNormalizedPosition, TargetPosition.x, SnapSpeed * Time.deltaTime);

		if (LerpVertical(TargetPosition)) ScrollRect.verticalNormalizedPosition = Mathf.Lerp(ScrollRect.verticalNormalizedPosition, TargetPosition.y, SnapSpeed * Time.deltaTime);
	}

	void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
	{
		m_IsDragging = true;
	}

	void IDragHandler.OnDrag(PointerEventData eventData) { }

	void IEndDragHandler.OnEndDrag(PointerEventData eventData)
	{
		// Before a grid exists there is nothing to snap to, so the content stays where it was
		// released.
		if (SnapPositions != null)
		{
			SetActiveTarget(FindNearestPosition(ScrollRect.normalizedPosition));
		}

		m_IsDragging = false;
	}

	/// <summary>
	/// Lets another component, such as SnappingScrollbarConflict, forward a drag it has taken over.
	/// </summary>
	public void OnBeginDragResolve()
	{
		m_IsDragging = true;
	}

	public void OnEndDragResolve()
	{
		if (SnapPositions != null)
		{
			SetActiveTarget(FindNearestPosition(ScrollRect.normalizedPosition));
		}

		m_IsDragging = false;
	}

	private bool LerpHorizontal(Vector2 target)
	{
		return !Mathf.Approximately(ScrollRect.horizontalNormalizedPosition, target.x);
	}

	private bool LerpVertical(Vector2 target)
	{
		return !Mathf.Approximately(ScrollRect.verticalNormalizedPosition, target.y);
	}

	private void SetActiveTarget(Vector2 target)
	{
		TargetPosition = target;
	}

	/// <summary>
	/// Clamps both indices into the grid and raises OnPositionChanged. Without a grid it only
	/// starts UpdatePositions and drops the requested indices, because that coroutine sets its own
	/// starting target.
	/// </summary>
	public void SetTargetIndex(int x, int y)
	{
		if (SnapPositions == null)
		{
			UpdatePositions();
			return;
		}

		TargetIndexX = Mathf.Clamp(x, 0, ElementCountHorizontal - 1);
		m_TargetIndexY = Mathf.Clamp(y, 0, ElementCountVertical - 1);
		TargetPosition = SnapPositions[TargetIndexX, m_TargetIndexY];

		if(OnPositionChanged != null) 
			OnPositionChanged(TargetIndexX,m_TargetIndexY);

	}

	/// <summary>
	/// Unlike SetTargetIndex, SetColumn and SetRow do not raise OnPositionChanged.
	/// </summary>
	public void SetColumn(int columnIndex)
	{
		if (SnapPositions == null)
		{
			UpdatePositions();
			return;
		}

		TargetIndexX = Mathf.Clamp(columnIndex, 0, ElementCountHorizontal - 1);
		TargetPosition = SnapPositions[TargetIndexX, m_TargetIndexY];
	}

	public void SetRow(int rowIndex)
	{
		if(SnapPositions == null)
		{
			UpdatePositions();
			return;
		}

		m_TargetIndexY= Mathf.Clamp(rowIndex, 0, ElementCountVertical - 1);
		TargetPosition = SnapPositions[TargetIndexX, m_TargetIndexY];
	}

	/// <summary>
	/// Rounds the release position to the nearest cell, then shifts by one cell when the speed
	/// exceeds InertiaCutoff. With 5 columns, x = 0.6 gives round(2.4) = 2, and a velocity.x of
	/// -300 with a cutoff of 250 adds 1, giving column 3. It also records the previous indices,
	/// updates the targets and raises OnPositionChanged.
	/// </summary>
	private Vector2 FindNearestPosition(Vector2 clickPosition)
	{
		int scrollFixX = 0;
        int scrollFixY = 0;

		if (this.ScrollRect.velocity.x > InertiaCutoff)
			scrollFixX = -1;
		else if (this.ScrollRect.velocity.x < -InertiaCutoff)
			scrollFixX = 1;

		if (this.ScrollRect.velocity.y > InertiaCutoff)
			scrollFixY = -1;
		else if (this.ScrollRect.velocity.y < -InertiaCutoff)
			scrollFixY = 1;

		OldPositionX = TargetIndexX;
		OldPositionY = m_TargetIndexY;

		TargetIndexX = Mathf.Clamp(Mathf.RoundToInt(clickPosition.x * (ElementCountHorizontal - 1))+scrollFixX, 0, ElementCountHorizontal - 1);
		m_TargetIndexY = Mathf.Clamp(Mathf.RoundToInt(clickPosition.y * (ElementCountVertical - 1))+scrollFixY, 0, ElementCountVertical - 1);

		if (OnPositionChanged != null) OnPositionChanged(TargetIndexX,m_TargetIndexY);
		return SnapPositions[TargetIndexX, m_TargetIndexY];
	}
}
