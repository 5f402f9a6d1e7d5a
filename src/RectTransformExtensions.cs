/*
 * Width and height shortcuts for RectTransform. Reading gives the rect's size, and setting resizes
 * one axis through SetSizeWithCurrentAnchors, leaving the other alone.
 */
using UnityEngine;

public static class RectTransformExtensions
{
	public static float GetWidth(this RectTransform rect)
	{
		return rect.rect.width;
	}

	public static float GetHeight(this RectTransform rect)
	{
		return rect.rect.height;
	}

	public static void SetWidth(this RectTransform rect, float width)
	{
		rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
	}

	public static void SetHeight(this RectTransform rect, float height)
	{
		rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
	}
}
