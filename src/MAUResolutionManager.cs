using UnityEngine;

/// <summary>
/// Maps the screen to the reference resolution; a screen taller than 16:9 leaves space above and
/// below the reference area.
/// </summary>
public static class MAUResolutionManager
{
	private static float Scale => (float) Screen.width / MAUConstants.REFERENCE_RESOLUTION_WIDTH;

	private static float ExtraHeight => Mathf.Clamp(Screen.height / Scale - MAUConstants.REFERENCE_RESOLUTION_HEIGHT, 0.0f, float.MaxValue);

	public static float TopSpace => ExtraHeight / 2.0f;

	public static float ExtraBottomSpace => ExtraHeight - TopSpace;

	public static AspectRatio aspectRatio => (float) Screen.width / Screen.height < 1.5f ? AspectRatio._4_3 : AspectRatio._16_9;

	// The position is taken from the bottom left of the reference area.
	public static Vector3 GetMousePositionUsingReferenceResolution()
	{
		return new Vector3(Input.mousePosition.x / Scale, Input.mousePosition.y / Scale - ExtraBottomSpace, 0.0f);
	}

	public static Vector3 GetMousePositionFromTopLeftUsingReferenceResolution()
	{
		return new Vector3(Input.mousePosition.x / Scale, (Screen.height - Input.mousePosition.y) / Scale, 0.0f);
	}
}
