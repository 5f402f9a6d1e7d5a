/*
 * Tests a story board made of twenty image elements inside a scroll view, plus a frame that
 * follows the focused element. The constructor builds the board, then creates each element
 * inactive, wires its board, image and shadows, and only then activates it, so its setup sees the
 * wiring. A 0.1 s run then lets the layout settle. Tests drive pointer events and messages and
 * check positions, sizes, colours, focus and the selected element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class StoryBoardTests
{
	readonly MAUWorld world = GameHost.BuildWorld();
	readonly MAUStoryBoard board;

	public StoryBoardTests()
	{
		board = GameHost.Build<MAUStoryBoard>("StoryBoard", b =>
		{
			b.frame = new GameObject("Frame", typeof(RectTransform)).AddComponent<MAUStoryBoardFrame>();
			b.scroll = GameHost.Build<ScrollRect>("Scroll");
			b.scroll.content = new GameObject("Content", typeof(RectTransform)).transform as RectTransform;
		});
		for (int i = 0; i < 20; i++)
		{
			GameObject element = new GameObject("Element" + i, typeof(RectTransform));
			element.SetActive(false);
			element.transform.SetParent(board.scroll.content);
			MAUStoryBoardElement e = element.AddComponent<MAUStoryBoardElement>();
			e.storyBoard = board;
			e.image = GameHost.Build<Image>("Image");
			e.shadow = GameHost.Build<Image>("Shadow");
			e.elementShadow = GameHost.Build<Image>("ElementShadow");
			board.elements.Add(e);
			element.SetActive(true);
		}
		Run(0.1f);
	}


	[Fact]
	public void LayoutPlacesElementsAndStaggersTheLastRows()
	{
		MAUStoryBoardElement first = board.elements[0], middle = board.elements[9], last = board.elements[19];
		// With four columns of 480 by 270 cells, element 9 is row 2, column 1 counted from zero,
		// giving 1 × 480 across and 2 × 270 down.
		Assert.Equal(new Vector2(480, -540), middle.Rect.anchoredPosition);
		Assert.Equal(new Vector2(480, 270), middle.Rect.sizeDelta);
		Run(0.6f);
		Assert.Equal(Color.white, first.image.color);
		// Row 4, column 3 is number 15 of the last four rows: 15 / 8 s
		Assert.Equal(Color.clear, last.image.color);
		Run(2);
		Assert.Equal(Color.white, last.image.color);
	}

	[Fact]
	public void HoverFocusesAndClickBringsToFront()
	{
		MAUStoryBoardElement element = board.elements[5], other = board.elements[6];
		object focused = null;
		// The listener records the first parameter as the focused object, and it becomes null when
		// focus is cleared.
		MAUMessaging.Callback onFocus = (e, p) => { focused = p?[0]; return false; };
		MAUMessaging.AddListener(GameEvent.UIFocusChange, onFocus);
		Run(1);
		element.OnPointerEnter(null);
		Assert.Same(element.gameObject, focused);
		Assert.Same(element, board.frame.Element);
		// A hovered element's shadow fades to clear within 0.4 s and fades back to the board's
		// shadow colour after the pointer leaves.
		Run(0.4f);
		Assert.Equal(Color.clear, element.shadow.color);
		element.OnPointerExit(null);
		MAUMessaging.RemoveListener(GameEvent.UIFocusChange, onFocus);
		Assert.Null(focused);
		Run(0.4f);
		Assert.Equal(board.shadowedElementsColor, element.shadow.color);

		// A second click while the first element is selected must be ignored; the selected element
		// grows to 1056 by 594 and moves to 432, -243.
		element.OnPointerClick(null);
		other.OnPointerClick(null);
		Run(0.6f);
		Assert.Same(element, board.selectedElement);
		Assert.Equal(new Vector2(1056, 594), element.Rect.sizeDelta);
		Assert.Equal(new Vector2(432, -243), element.Rect.anchoredPosition);

		// With the board locked, clicks select nothing and hover only records the next element to
		// focus.
		board.locked = true;
		element.BackToGrid();
		other.OnPointerClick(null);
		other.OnPointerEnter(null);
		Assert.Null(board.selectedElement);
		Assert.Same(other, board.nextFocusedElement);
	}

	[Fact]
	public void ClickOutsideSendsTheElementBackToItsCell()
	{
		MAUStoryBoardElement element = board.elements[5];
		int sibling = element.transform.GetSiblingIndex();
		// The English text of the dialog row is what the dialog canvas shows once the element is
		// selected.
		element.dialogRow = new MAUScriptGeneralString("Element5", new Dictionary<string, string> { ["English"] = "A cave", ["Spanish"] = "Una cueva" });
		element.OnPointerClick(null);
		Run(0.6f);
		Assert.Equal("A cave", world.UIController.godDialogCanvas.text.text);
		board.elements[6].OnPointerEnter(null);
		// At one mouse position the cursor is highlighted without the close form; at the other it
		// shows the close form, and a click there sends the element back.
		Input.mousePosition = new Vector3(500, 500);
		Run(0.1f);
		Assert.True(world.UIController.Cursor.IsHighlighted);
		Assert.False(world.UIController.Cursor.IsShowingClose);
		Input.mousePosition = new Vector3(100, 100);
		Run(0.1f);
		Assert.True(world.UIController.Cursor.IsShowingClose);

		// The click restores the element's cell size, position and shadow, hides the dialog, moves
		// the frame to the hovered element 6, and puts back its original parent and sibling order.
		MAUMessaging.Send(GameEvent.Click);
		Run(0.6f);
		Assert.Equal(new Vector2(480, 270), element.Rect.sizeDelta);
		Assert.Equal(new Vector2(480, -270), element.Rect.anchoredPosition);
		Assert.Equal(board.shadowedElementsColor, element.shadow.color);
		Assert.False(MAUDialogManager.Instance.IsShowingDialog || world.UIController.godDialogCanvas.imageBalloon.gameObject.activeSelf);
		Assert.Same(board.elements[6], board.frame.Element);
		Assert.Same(board.scroll.content, element.transform.parent);
		Assert.Equal(sibling, element.transform.GetSiblingIndex());
	}
}
