/*
 * Builds a horizontal SnappingScrollbar whose 800-wide content holds four 200-wide items, giving
 * four snap columns. It checks easing to a column, snapping or flinging at drag end, and a nested
 * vertical list that hands mostly-horizontal drags to its parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ScrollTests : SceneTest
{
	// A horizontal snapping view of four 200 wide items in one row.
	private static SnappingScrollbar CreateView()
	{
		SnappingScrollbar view = new GameObject("ScrollView").AddComponent<SnappingScrollbar>();
		view.SnapSpeed = 10f;
		((RectTransform)view.transform).sizeDelta = new Vector2(200f, 200f);
		VerticalLayoutGroup content = Program.Add<VerticalLayoutGroup>("Content", view);
		((RectTransform)content.transform).sizeDelta = new Vector2(800f, 200f);
		view.ScrollRect.content = (RectTransform)content.transform;
		view.ScrollRect.vertical = false;
		HorizontalLayoutGroup row = Program.Add<HorizontalLayoutGroup>("Row", content);
		for (int i = 0; i < 4; i++)
			((RectTransform)Program.Add<Button>("Item_" + i, row).transform).sizeDelta = new Vector2(200f, 200f);
		view.Init();
		view.UpdatePositions();
		// The two ticks let Start run on the new behaviours before the view is used.
		Engine.Tick(2);
		return view;
	}

	private static PointerEventData Drag(float x, float y)
	{
		// The press is at the origin, and position and delta both equal (x, y).
		return new PointerEventData { pressPosition = new Vector2(0f, 0f), position = new Vector2(x, y), delta = new Vector2(x, y) };
	}

	[Fact]
	public void SetColumnEasesToThatColumnWithinTheGrid()
	{
		SnappingScrollbar view = CreateView();
		Assert.Equal(4, view.SnapPositions.GetLength(0));

		view.SetColumn(2);
		// Sixty ticks at SnapSpeed 10 give the view time to ease.
		Engine.Tick(60);
		// The scroll range is 800 - 200 = 600 and column 2 sits at 400, so the position is 400 /
		// 600 = 2/3.
		Assert.Equal(2f / 3f, view.ScrollRect.horizontalNormalizedPosition, 3);
		Assert.Equal(0f, view.ScrollRect.verticalNormalizedPosition);

		view.UpdatePositionsGlobal();
		Assert.Equal(0f, view.SnapPositions[1, 0].y);

		// An index past the grid is clamped to the last column, 3.
		view.SetColumn(9);
		Assert.Equal(3, view.TargetIndexX);
	}

	[Fact]
	public void DragEndSnapsToNearestOrFlingsToTheNext()
	{
		SnappingScrollbar view = CreateView();
		int reported = -1;
		view.OnPositionChanged = (x, y) => reported = x;

		// A drag of 100, half an item, with no velocity snaps back to column 0, while a fling at
		// -300 moves on to column 1. The position is reset between the runs.
		foreach (float velocity in new[] { 0f, -300f })
		{
			((IBeginDragHandler)view).OnBeginDrag(Drag(-100f, 0f));
			view.ScrollRect.OnDrag(Drag(-100f, 0f));
			view.ScrollRect.velocity = new Vector2(velocity, 0f);
			((IEndDragHandler)view).OnEndDrag(Drag(-100f, 0f));
			Assert.Equal(velocity == 0f ? 0 : 1, reported);
			view.ScrollRect.horizontalNormalizedPosition = 0f;
		}
	}

	[Fact]
	public void NestedListHandsTheCrossDragToItsParent()
	{
		SnappingScrollbar parent = CreateView();
		SnappingScrollbarConflict list = Program.Add<SnappingScrollbarConflict>("List", parent.ScrollRect.content.GetChild(0).GetChild(0));
		RectTransform listContent = (RectTransform)Program.Add<VerticalLayoutGroup>("ListContent", list).transform;
		listContent.sizeDelta = new Vector2(200f, 1000f);
		list.ScrollRect.content = listContent;
		list.ScrollRect.horizontal = false;
		list.Init(parent.ScrollRect, parent);

		// This drag is mostly horizontal, so the list turns off its own ScrollRect while dragging,
		// the parent moves to column 1, and the list stays at the top.
		PointerEventData across = Drag(-200f, 10f);
		((IBeginDragHandler)list).OnBeginDrag(across);
		Assert.False(list.ScrollRect.enabled);
		((IDragHandler)list).OnDrag(across);
		list.ScrollRect.OnDrag(across);
		((IEndDragHandler)list).OnEndDrag(across);
		Assert.True(list.ScrollRect.enabled);
		Assert.Equal(1, parent.TargetIndexX);
		Assert.Equal(0f, list.ScrollRect.verticalNormalizedPosition);

		// This drag is mostly vertical, so the list scrolls itself.
		PointerEventData along = Drag(5f, -100f);
		((IBeginDragHandler)list).OnBeginDrag(along);
		((IDragHandler)list).OnDrag(along);
		list.ScrollRect.OnDrag(along);
		((IEndDragHandler)list).OnEndDrag(along);
		Assert.Equal(0.1f, list.ScrollRect.verticalNormalizedPosition, 3);
		Assert.Equal(0.25f, parent.ScrollRect.horizontalNormalizedPosition, 3);
	}
}
