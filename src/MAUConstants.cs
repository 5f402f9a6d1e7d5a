public static class MAUConstants
{
	// The UI is laid out for 1920 x 1080.
	public const int REFERENCE_RESOLUTION_WIDTH = 1920;
	public const int REFERENCE_RESOLUTION_HEIGHT = 1080;
	// These are the width and height of an item in the inventory bar.
	public const float INVENTORY_ITEM_SIZE = 168f;
}
