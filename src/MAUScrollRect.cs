using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of item slots whose content snaps to a horizontal offset, sliding there from
/// animationWidth further right. It sends ScrollItemsVisibleStateChange with each slot's
/// visibility when that changes.
/// </summary>
public class MAUScrollRect : ScrollRect
{
	public float itemWidth = MAUConstants.INVENTORY_ITEM_SIZE;
	public float margin = 12f;
	public float snapTime = 0.25f;

	private MAUAnimatedFloat snap;
	private List<bool> visible = new List<bool>();

	public void SetSnap(float offset, float animationWidth)
	{
		snap = new MAUAnimatedFloat(offset + animationWidth, offset, animationWidth == 0f ? 0f : snapTime, MAUEasingType.EaseOut);
	}

	private void Update()
	{
		if (snap != null)
		{
			content.anchoredPosition = new Vector2(snap.Value, content.anchoredPosition.y);
			if (snap.IsDone)
			{
				snap = null;
			}
		}

		// A slot shows when it lies wholly inside the row's width.
		float width = ((RectTransform) transform).rect.width;
		int slots = (int) System.Math.Round((content.rect.width - 2f * margin) / itemWidth);
		List<bool> now = new List<bool>();
		for (int i = 0; i < slots; i++)
		{
			float left = content.anchoredPosition.x + margin + i * itemWidth;
			now.Add(left >= -0.5f && left + itemWidth <= width + 0.5f);
		}
		if (!now.SequenceEqual(visible))
		{
			visible = now;
			MAUMessaging.Send(GameEvent.ScrollItemsVisibleStateChange, this, now);
		}
	}
}
