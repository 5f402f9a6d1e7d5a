using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grid of storyboard elements: one at a time is brought to the front with its dialog row
/// shown, and a click outside it sends it back to the grid. The element hovered meanwhile is
/// focused once it is back.
/// </summary>
public class MAUStoryBoard : MonoBehaviour
{
	// The elements are set by the scene.
	public List<MAUStoryBoardElement> elements = new List<MAUStoryBoardElement>();
	public MAUStoryBoardFrame frame;
	public ScrollRect scroll;
	public int totalColumns = 4;
	public float elementWidth = 480;
	public float elementHeight = 270;
	public bool highlightSelectedElement = true;
	public Color shadowedElementsColor = new Color(0, 0, 0, 0.5f);
	public float aniShadowTime = 0.3f;
	public float bringToFrontTime = 0.5f;
	public MAUEasingType bringToFrontEase = MAUEasingType.EaseInOut;

	public bool locked;
	public MAUStoryBoardElement selectedElement;
	public MAUStoryBoardElement nextFocusedElement;

	private MAUStoryBoardElement backingElement;

	public int TotalElements => elements.Count;

	public RectTransform ScrollRect => scroll.content;

	private void Awake()
	{
		MAUMessaging.AddListener(GameEvent.Click, OnClick);
	}

	private void OnDestroy()
	{
		MAUMessaging.RemoveListener(GameEvent.Click, OnClick);
	}

	private void Start()
	{
		for (int i = 0; i < elements.Count; i++)
		{
			elements[i].Configure(i % totalColumns, i / totalColumns);
		}
	}

	private void Update()
	{
		if (backingElement != null && backingElement.BackToGridAnimationEnds)
		{
			backingElement.RestoreSiblingPosition();
			backingElement = null;
			if (nextFocusedElement != null)
			{
				nextFocusedElement.OnPointerEnter(null);
				nextFocusedElement = null;
			}
		}
	}

	public void BringToFront(MAUStoryBoardElement element)
	{
		selectedElement = element;
		MAUDialogManager.Instance.RunRows(new[] { new MAUDialogManager.DialogRow { text = element.dialogRow } });
	}

	public void BackToGrid()
	{
		backingElement = selectedElement;
		selectedElement = null;
	}

	// A click outside the open element closes it.
	private bool OnClick(GameEvent gameEvent, object[] param)
	{
		if (selectedElement == null || locked)
		{
			return false;
		}
		Vector3 mouse = MAUResolutionManager.GetMousePositionFromTopLeftUsingReferenceResolution();
		mouse.y += MAUResolutionManager.TopSpace * 2;
		Rect rect = selectedElement.CalculateMouseRect();
		if (mouse.x > rect.xMin && mouse.x < rect.xMax && mouse.y > rect.yMin && mouse.y < rect.yMax)
		{
			return false;
		}
		MAUWorld.Instance.UIController.Cursor.Unhighlight();
		MAUWorld.Instance.UIController.Cursor.HideCursorClose();
		selectedElement.BackToGrid();
		return true;
	}
}
