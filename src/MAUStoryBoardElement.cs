/*
 * Runs one storyboard tile. The tile fades into a grid, grows to a centred selected size when
 * clicked, and animates back to its grid cell. Each frame, Update applies whichever colour, size
 * and position animations are still running to the images and the RectTransform. Unless the board
 * is locked, it then sets the cursor's close look by whether the mouse lies over the enlarged
 * tile. The shared storyBoard's selectedElement and locked fields gate every pointer reaction, and
 * Configure relies on the RectTransform cached in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MAUStoryBoardElement : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {
	public MAUStoryBoard storyBoard;
	public Image image;
	public Image shadow;
	public Image elementShadow;
	public MAUScriptGeneralString dialogRow;

	public string savegameFile;

	/// <summary>
	/// Size of the enlarged tile in reference-resolution units; the cursor hit test also uses it as
	/// the tile's size.
	/// </summary>
	private Vector2 selectedSize = new Vector2(1056, 594);

	private MAUAnimatedVector2 aniSize;
	private MAUAnimatedVector2 aniPosition;
	private MAUAnimatedColor aniElementShadow;
	private MAUAnimatedColor aniShadow;
	private MAUAnimatedColor aniImage;

	private RectTransform rect;

	public int column;
	public int row;

	/// <summary>
	/// Set at the end of BackToGrid and cleared in Update once both size and position animations
	/// finish; while set, the cursor hit test is skipped.
	/// </summary>
	private bool backingToGrid;
	/// <summary>
	/// Keeps SelectElement from bringing an already opened tile to the front a second time.
	/// </summary>
	private bool opened;

	/// <summary>
	/// Child index under the grid parent, saved before reparenting so RestoreSiblingPosition can
	/// put the tile back in its old order.
	/// </summary>
	private int siblingIndex;

	public bool BackToGridAnimationEnds {
		// Also true when the animations were never created.
		get { return (aniPosition == null || aniPosition.IsDone) && (aniSize == null || aniSize.IsDone); }
	}

	public RectTransform Rect {
		get { return rect; }
	}

	#region Mono

	private void Awake() {
		rect = GetComponent<RectTransform>();
	}

	private void Start() {
		image.color = Color.clear;
		shadow.color = Color.clear;
		elementShadow.color = Color.clear;
	}

	private void Update() {
		// Updating animations, if any
		if (aniShadow != null && !aniShadow.IsDone) {
			shadow.color = aniShadow.Value;
		}

		if (aniImage != null && !aniImage.IsDone) {
			image.color = aniImage.Value;
		}

		if (aniElementShadow != null && !aniElementShadow.IsDone) {
			elementShadow.color = aniElementShadow.Value;
		}

		if (aniSize != null && !aniSize.IsDone) {
			rect.SetWidth(aniSize.Value.x);
			rect.SetHeight(aniSize.Value.y);
		}

		if (aniPosition != null && !aniPosition.IsDone) {
			rect.anchoredPosition = aniPosition.Value;
		}

		if (storyBoard.locked) {
			return;
		}

		// Activate cursor close effect when cursor is on storyboard element
		if (MAUWorld.Instance.InputMode == MAUInputMode.MouseAndKeyboard && storyBoard.selectedElement == this && !backingToGrid) {
			Vector3 mousePosition = MAUResolutionManager.GetMousePositionFromTopLeftUsingReferenceResolution();
			// The mouse y is shifted by twice TopSpace before it is compared with the tile
			// rectangle.
			mousePosition.y += (MAUResolutionManager.TopSpace*2);
			Rect mouseRect = CalculateMouseRect();

			// Strict comparisons, so a point exactly on the border counts as outside and shows the
			// close cursor.
			if (mousePosition.x > mouseRect.xMin && mousePosition.x < mouseRect.xMax && mousePosition.y > mouseRect.yMin && mousePosition.y < mouseRect.yMax) {
				MAUWorld.Instance.UIController.Cursor.Highlight();
				MAUWorld.Instance.UIController.Cursor.HideCursorClose();
			}
			else {
				MAUWorld.Instance.UIController.Cursor.Unhighlight();
				MAUWorld.Instance.UIController.Cursor.ShowCursorClose();
			}
		}

		if (backingToGrid && BackToGridAnimationEnds) {
			backingToGrid = false;
		}		
	}

	#endregion

	public Rect CalculateMouseRect() {
		Vector2 anchor = Rect.anchoredPosition;
		// The y is negated because, with the top-left anchor set in Configure, tiles lower down
		// have negative anchored y, while the mouse is measured downward from the top left. The
		// size is always selectedSize, so the test assumes a fully enlarged tile.
		return new Rect(new Vector2(anchor.x, -Rect.anchoredPosition.y), selectedSize);
	}

	public void Configure(int currentColumn, int currentRow) {
		// Pivot and anchors at the top-left corner make anchoredPosition the tile's top-left, so
		// column*width goes right and -row*height goes down.
		rect.pivot = new Vector2(0, 1);
		rect.anchorMin = new Vector2(0, 1);
		rect.anchorMax = new Vector2(0, 1);

		rect.SetWidth(storyBoard.elementWidth);
		rect.SetHeight(storyBoard.elementHeight);

		rect.localScale = Vector3.one;
		rect.anchoredPosition = new Vector2(storyBoard.elementWidth * currentColumn, storyBoard.elementHeight * -currentRow);

		column = currentColumn;
		row = currentRow;

		// Ceiling division: 10 elements in 4 columns gives 2 + 1 = 3 rows.
		int numRows = storyBoard.TotalElements / storyBoard.totalColumns + ((storyBoard.TotalElements % storyBoard.totalColumns == 0) ? 0 : 1);
		int fadeInOrder;

		// With 6 rows and 4 columns, numbering restarts at row 2, so row 3, column 1 gets (3 - 2)
		// * 4 + 1 = 5. With fewer rows than columns, every row staggers from row 0.
		if (numRows > storyBoard.totalColumns) {
			fadeInOrder = ((currentRow - (numRows - storyBoard.totalColumns)) * storyBoard.totalColumns) + currentColumn;
		}
		else {
			fadeInOrder = (currentRow * storyBoard.totalColumns) + currentColumn;
		}

		// Only the last totalColumns rows fade in staggered, an eighth of a second apart (number 5
		// waits 0.625 s). Earlier rows appear at once.
		if (currentRow >= numRows - storyBoard.totalColumns) {
			// Invoke finds FadeIn by its name, so renaming that method breaks the delayed call
			// without a compile error.
			Invoke("FadeIn", fadeInOrder / 8f);
		}
		else {
			FadeIn();
		}
	}

	private void FadeIn() {
		// Without highlighting, the shadow stays clear as set in Start.
		if (storyBoard.highlightSelectedElement) {
			aniShadow = new MAUAnimatedColor(Color.clear, storyBoard.shadowedElementsColor, 0.5f);
		}
		aniImage = new MAUAnimatedColor(Color.clear, Color.white, 0.5f);
		aniElementShadow = new MAUAnimatedColor(Color.clear, Color.white, 0.5f);
	}

	public void FadeOut() {
		// Keeps the RGB of the colour shown now and animates only alpha to zero, so it can start
		// partway through a fade-in without a jump.
		aniShadow = new MAUAnimatedColor(shadow.color, shadow.color * new Vector4(1f, 1f, 1f, 0f), 0.5f);
		aniElementShadow = new MAUAnimatedColor(elementShadow.color, elementShadow.color * new Vector4(1f, 1f, 1f, 0f), 0.5f);
		aniImage = new MAUAnimatedColor(image.color, image.color * new Vector4(1f, 1f, 1f, 0f), 0.5f);
	}

	public void OnPointerClick(PointerEventData eventData) {
		if (storyBoard.locked) {
			return;
		}

		SelectElement();
	}

	public void OnPointerEnter(PointerEventData eventData) {
		// While a tile is open or the board is locked, hovering only records this tile in
		// nextFocusedElement; no focus message or frame change happens.
		if (storyBoard.selectedElement != null || storyBoard.locked) {
			storyBoard.nextFocusedElement = this;
			return;
		}

		MAUMessaging.Send(GameEvent.UIFocusChange, gameObject);

		if (storyBoard.highlightSelectedElement) {
			storyBoard.frame.AttachTo(this);
			Shadow(false);	
		}
	}

	public void OnPointerExit(PointerEventData eventData) {
		if (storyBoard.selectedElement != null || storyBoard.locked) {
			// In the same state, leaving only clears nextFocusedElement.
			storyBoard.nextFocusedElement = null;
			return;
		}

		MAUMessaging.Send(GameEvent.UIFocusChange, null);

		if (storyBoard.highlightSelectedElement) {
			Shadow(true);
		}
	}

	public void SelectElement() {
		// Only one tile can be selected at a time; while one is selected, clicks on others do
		// nothing.
		if (storyBoard.selectedElement != null) {
			return;
		}

		if (!opened) {
			BringToFront();
		}
	}

	public void Shadow(bool active, float time = -1) {
		if (active) {
			// Both branches start from the current animated shadow value, so reversing mid-fade
			// doesn't jump. A time of -1 falls back to storyBoard.aniShadowTime.
			aniShadow = new MAUAnimatedColor(aniShadow == null ? Color.clear : aniShadow.Value, storyBoard.shadowedElementsColor, time != -1 ? time : storyBoard.aniShadowTime);
		}
		else {
			aniShadow = new MAUAnimatedColor(aniShadow == null ? storyBoard.shadowedElementsColor : aniShadow.Value, Color.clear, time != -1 ? time : storyBoard.aniShadowTime);
		}
	}

	public void BringToFront() {
		// Read before SetParent, because reparenting changes the index.
		siblingIndex = gameObject.transform.GetSiblingIndex();

		storyBoard.BringToFront(this);
		gameObject.transform.SetParent(storyBoard.transform);
		// SetParent leaves the tile as the last child; moving it back by one places it just before
		// the previous last child.
		gameObject.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() - 1);

		aniSize = new MAUAnimatedVector2(new Vector2(rect.GetWidth(), rect.GetHeight()), selectedSize, storyBoard.bringToFrontTime, MAUEasingType.Linear) { EasingType = storyBoard.bringToFrontEase } ;

		// Half the free space on each axis centres the enlarged tile. The y is negative for the
		// top-left anchor, adjusted by the scroll offset and twice ExtraBottomSpace.
		float ax = (MAUConstants.REFERENCE_RESOLUTION_WIDTH - selectedSize.x) / 2f;
		float ay = -(MAUConstants.REFERENCE_RESOLUTION_HEIGHT - selectedSize.y) / 2f + storyBoard.ScrollRect.anchoredPosition.y - (2 * MAUResolutionManager.ExtraBottomSpace);

		aniPosition = new MAUAnimatedVector2(rect.anchoredPosition, new Vector2(ax, ay), storyBoard.bringToFrontTime, MAUEasingType.Linear) { EasingType = storyBoard.bringToFrontEase };

		opened = true;
	}

	public void BackToGrid() {
		storyBoard.BackToGrid();
		// Back under the scroll content so that grid coordinates from column and row apply; the
		// old child order is restored only by RestoreSiblingPosition.
		gameObject.transform.SetParent(storyBoard.scroll.content.transform);

		aniSize = new MAUAnimatedVector2(new Vector2(rect.GetWidth(), rect.GetHeight()), new Vector2(storyBoard.elementWidth, storyBoard.elementHeight), storyBoard.bringToFrontTime, MAUEasingType.Linear) { EasingType = storyBoard.bringToFrontEase };
		aniPosition = new MAUAnimatedVector2(rect.anchoredPosition, new Vector2(storyBoard.elementWidth * column, storyBoard.elementHeight * -row), storyBoard.bringToFrontTime, MAUEasingType.Linear) { EasingType = storyBoard.bringToFrontEase };

		opened = false;
		Shadow(true);

		MAUSL.GoToNextDialogRow();

		backingToGrid = true;
	}

	public void RestoreSiblingPosition() {
		gameObject.transform.SetSiblingIndex(siblingIndex);
	}

}
