/// <summary>
/// The project's own settings, which override the values set in a scene.
/// </summary>
public static class MAUProtection
{
	public static void OverrideSizeFloat(ref float width, ref float height)
	{
		width = MAUConstants.INVENTORY_ITEM_SIZE;
		height = MAUConstants.INVENTORY_ITEM_SIZE;
	}
}
